/*
 * Holds a list of match updates as a low-priority scout entity, and renders the list followed by
 * the base entity's text.
 */
using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing
{
    /// <summary>
    /// The match list the client asked for
    /// </summary>
    [Serializable]
    public class MatchList : ScoutEntityBase
    {
        /// <summary>
        /// Only code in this assembly can create it and set Matches, which stays null until it is
        /// set.
        /// </summary>
        internal MatchList()
        { }

        /// <summary>The matches</summary>
        public List<MatchUpdate> Matches { get; internal set; }

        protected internal override Priority Priority => Priority.LOW;

        /// <summary>
        /// Gives the matches
        /// </summary>
        public override string ToString()
        {
            // Any exception while building the text is caught, so ToString never throws and
            // returns the fixed message instead.
            try
            {
                return new ToStringBuilder<MatchList>(this)
                    .Append(m => m.Matches)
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
