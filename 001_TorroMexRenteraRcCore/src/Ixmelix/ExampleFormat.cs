using System;
using System.Collections.Generic;
using TorroMex.Rentera.Rc.Core.Model;

namespace TorroMex.Rentera.Rc.Core.Ixmelix
{
    /// <summary>
    /// Sample of the content shape, built in code. Its DefaultLanguage has to equal one of the
    /// Language values on each item, because Get falls back to that value when the selected
    /// language is missing.
    /// </summary>
    internal class ExampleFormat
    {
        public Content TestContent()
        {
            var content = new Content();
            content.DefaultLanguage = "English"; // should match one of the laguages below

            // auto set when synced again
            content.LastUpdated = DateTime.Now.AddDays(-2);

            // sample content
            content.Groups = new List<ContentGroup>() {

                new ContentGroup(){
                    Name = "CHALLENGE", // useful if you want to globally find the strings in content and eg wrap the string with "<b>...</b>"
                    Content = new List<ContentItem>() {
                        new ContentItem() {
                            // Id carries the group name before the dot, because Get with no group
                            // name splits the key at the first "." to find the group.
                            Id = "CHALLENGE.TITLE",
                            Languages = new List<ContentItemLanguage>() {
                                new ContentItemLanguage(){ Language =  "English", Value = "Hello this is the challenge title" }, 
                                new ContentItemLanguage(){ Language =  "Spanish", Value = "Hola este es el título desafío" }, 
                            }
                        }
                    }
               }

            };

            return content;
        }
    }
}
