/*
 * A serializable pair of int counts, Team1 and Team2, plus a Team value for PowerPlay, all
 * settable only inside the assembly. ToString renders them in that order.
 */
using System;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class Suspensions
    {
        public int Team1 { get; internal set; }
        public int Team2 { get; internal set; }
        public Team PowerPlay { get; internal set; }

        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<Suspensions>(this)
                    .Append(m => m.Team1)
                    .Append(m => m.Team2)
                    .Append(m => m.PowerPlay)
                    .ToString();
            }
            catch (Exception)
            {
                // Any exception yields this fixed string instead of propagating to the caller.
                return "Error at ToString()";
            }
        }
    }
}
