using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents information about an event
    /// </summary>
    [Serializable]
    public class EventInfoEntity
    {
        /// <summary>
        /// Gets a true if event if active, false if not
        /// </summary>
        /// <value>Event is active</value>
        public bool Active { get; internal set; }

        /// <summary>
        /// Gets the events date
        /// </summary>
        /// <value>The events date</value>
        public DateTime EventDate { get; internal set; }

        /// <summary>
        /// Gets the events end date
        /// </summary>
        /// <value>The events end date</value>
        public DateTime EventEndDate { get; internal set; }

        /// <summary>
        /// Gets name of the event
        /// </summary>
        /// <value>The name of the event</value>
        public TextsEntity EventName { get; internal set; }

        /// <summary>
        /// Gets the event start
        /// </summary>
        /// <value>The event start</value>
        public DateTime EventStart { get; internal set; }

        /// <summary>
        /// Gets the tournament id
        /// </summary>
        /// <value>The tournament id</value>
        public long? TournamentId { get; internal set; }

        /// <summary>
        /// Gets the number of winners
        /// </summary>
        /// <value>The number of winners</value>
        public int? NumberOfWinners { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors give a fixed error string.
            try
            {
                // base is object, so this adds the type name. EventEndDate and EventStart are left
                // out of the output.
                return new ToStringBuilder<EventInfoEntity>(this)
                    .Append(base.ToString())
                    .Append(m => m.Active)
                    .Append(m => m.EventDate)
                    .Append(m => m.EventName)
                    .Append(m => m.TournamentId)
                    .Append(m => m.NumberOfWinners)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
