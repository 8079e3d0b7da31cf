using System;
using System.Collections.Generic;
namespace TorroMex.Rentera.Rc.Core.Model
{
    /// <summary>
    /// Same shape as the Ixmelix content model, but a separate type, so objects of one cannot be
    /// assigned to the other.
    /// </summary>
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
