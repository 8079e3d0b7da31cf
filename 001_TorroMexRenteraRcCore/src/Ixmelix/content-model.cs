/*
 * Plain data classes for localized content. A Content holds groups, each group holds items keyed
 * by Id, and each item holds one value per language name, with no validation.
 */
using System;
using System.Collections.Generic;

namespace TorroMex.Rentera.Rc.Core.Ixmelix
{
    public class Content
    {
        public string DefaultLanguage { get; set; }

        public DateTime LastUpdated { get; set; }

        public List<ContentGroup> Groups { get; set; }
    }
    public class ContentGroup
    {
        public string Name { get; set; }

        public List<ContentItem> Content { get; set; }
    }

    public class ContentItem
    {
        public string Id { get; set; }

        public List<ContentItemLanguage> Languages { get; set; }
    }

    public class ContentItemLanguage
    {
        public string Language { get; set; }

        public string Value { get; set; }
    }
}
