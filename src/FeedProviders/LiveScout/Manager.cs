/*
 * A serializable record of an id, a name and a Team value, with setters internal to the assembly.
 * ToString renders the three in that order and returns a fixed error text if building the text
 * throws.
 */
using System;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class Manager
    {
        public int Id { get; internal set; }
        public string Name { get; internal set;}
        public Team Team { get; internal set; }

        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<Manager>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Name)
                    .Append(m => m.Team)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
