/*
 * A serializable record of an official's id, name and Team side, settable only inside the
 * assembly. Its ToString renders the three in declaration order.
 */
using System;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class TeamOffical
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public Team Team { get; internal set; }//home or away

        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<TeamOffical>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Name)
                    .Append(m => m.Team)
                    .ToString();
            }
            catch (Exception)
            {
                // A fallback used when building the text throws; the exception itself is
                // discarded.
                return "Error at ToString()";
            }
        }
    }
}
