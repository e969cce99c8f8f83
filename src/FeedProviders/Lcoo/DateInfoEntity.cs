using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Contains date related information about an event
    /// </summary>
    [Serializable]
    public class DateInfoEntity
    {
        /// <summary>
        /// Gets comments about the event
        /// </summary>
        /// <value>The comments about the event</value>
        public List<CommentEntity> Comment { get; internal set; }

        /// <summary>
        /// Gets the confirmed match start
        /// </summary>
        /// <value>The confirmed match start</value>
        public DateTime ConfirmedMatchStart { get; internal set; }

        /// <summary>
        /// Gets information about the event
        /// </summary>
        /// <value>Information about the event</value>
        public TypeValueTuple Info { get; internal set; }

        /// <summary>
        /// Gets the match start
        /// </summary>
        /// <value>The match start</value>
        public DateTime MatchDate { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Exceptions give a fixed error text, so logging this entity never throws.
            try
            {
                // The two DateTime fields are not nullable, so a date that was never set shows as
                // DateTime.MinValue and not as empty.
                return new ToStringBuilder<DateInfoEntity>(this)
                    .Append(m => m.Comment)
                    .Append(m => m.ConfirmedMatchStart)
                    .Append(m => m.Info)
                    .Append(m => m.MatchDate)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
