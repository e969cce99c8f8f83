/*
 * A serializable record pairing a Team side with nationality and date-of-birth strings, all set
 * only inside the assembly. ToString renders the three in that order.
 */
using System;
using System.Linq;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchTeam
    {
        public Team Side { get; internal set; }
        public string Nationality { get; internal set; }
        /// <summary>
        /// Kept as a plain string, so no date parsing or format check happens here.
        /// </summary>
        public string DateOfBirth { get; internal set; }

        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<MatchTeam>(this)
                    .Append(m => m.Side)
                    .Append(m => m.Nationality)
                    .Append(m => m.DateOfBirth)
                    .ToString();
            }
            catch (Exception)
            {
                // Any exception during formatting is discarded and this fixed text is returned.
                return "Error at ToString()";
            }
        }
    }
}
