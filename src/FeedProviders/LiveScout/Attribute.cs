/*
 * A serializable pair of type and value, each with a numeric id. ToString lists all four
 * properties in declaration order through ToStringBuilder. Unlike the other LiveScout records
 * here, its setters are public, so any code can change an instance.
 */
using System;
using System.Linq;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class Attribute
    {
        public string Type { get; set; }
        public int TypeId { get; set; }
        public string Value { get; set; }
        public int ValueId { get; set; }

        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<Attribute>(this)
                    .Append(m => m.Type)
                    .Append(m => m.TypeId)
                    .Append(m => m.Value)
                    .Append(m => m.ValueId)
                    .ToString();
            }
            catch (Exception)
            {
                // Any exception while the text is built is swallowed and this fixed string is
                // returned instead, so logging an instance does not throw.
                return "Error at ToString()";
            }
        }
    }
}
