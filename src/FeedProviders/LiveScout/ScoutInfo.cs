using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// One item of information from the scout about a match
    /// </summary>
    [Serializable]
    public class ScoutInfo
    {
        internal ScoutInfo()
        { }

        /// <summary>The item's id</summary>
        public long Id { get; internal set; }
        /// <summary>The kind of information</summary>
        public string Type { get; internal set; }
        /// <summary>The information</summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Gives the id, type and value
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<ScoutInfo>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Type)
                    .Append(m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
