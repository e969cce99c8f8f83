/*
 * A ScoutEntityBase message holding a list of ScoutInfo entries and a match id. That id also
 * serves as its EventId, and its priority is fixed at low. ToString renders the list, then the id,
 * then the base text, falling back to a fixed string on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class ScoutInfos : ScoutEntityBase
    {
        /// <summary>
        /// The internal constructor means only this assembly creates instances.
        /// </summary>
        internal ScoutInfos()
        { }
        
        public List<ScoutInfo> Infos { get; internal set; }
        public long MatchId { get; internal set; }

        /// <summary>
        /// Unlike in MatchUpdate, this is never null: an instance whose MatchId was never set
        /// reports 0.
        /// </summary>
        protected internal override long? EventId => MatchId;

        protected internal override Priority Priority => Priority.LOW;

        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<ScoutInfos>(this)
                    .Append(m => m.Infos)
                    .Append(m => m.MatchId)
                    .Append(base.ToString())
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
