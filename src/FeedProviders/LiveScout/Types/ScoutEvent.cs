using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout.Types
{
    /// <summary>
    /// An event of a match (goal, card, point, ...): its main attributes, and every attribute the server gave in <see cref="Values"/>
    /// </summary>
    [Serializable]
    public class ScoutEvent
    {
        internal ScoutEvent()
        { }

        /// <summary>The event id</summary>
        public long Id { get; internal set; }
        /// <summary>The event's unique id</summary>
        public string Uuid { get; internal set; }
        /// <summary>The unique id of the event this one refers to</summary>
        public string RefUuid { get; internal set; }
        /// <summary>The event type id</summary>
        public int TypeId { get; internal set; }
        /// <summary>The event's text</summary>
        public string Info { get; internal set; }
        /// <summary>The team the event belongs to (NONE: no team)</summary>
        public Team Side { get; internal set; }
        /// <summary>The match clock at the event, e.g. "12:34"</summary>
        public string MatchTime { get; internal set; }
        /// <summary>The server's time of the event (UTC)</summary>
        public DateTime ServerTime { get; internal set; }
        /// <summary>The time the event happened (UTC)</summary>
        public DateTime? HappenedAt { get; internal set; }
        /// <summary>Extra information code</summary>
        public long? ExtraInfo { get; internal set; }
        /// <summary>The position on the pitch</summary>
        public int? PosX { get; internal set; }
        /// <summary>The position on the pitch</summary>
        public int? PosY { get; internal set; }
        /// <summary>The first player involved</summary>
        public int? Player1 { get; internal set; }
        /// <summary>The second player involved</summary>
        public int? Player2 { get; internal set; }
        /// <summary>The period number</summary>
        public int? PeriodNumber { get; internal set; }
        /// <summary>The set number</summary>
        public int? SetNumber { get; internal set; }
        /// <summary>The game number</summary>
        public int? GameNumber { get; internal set; }
        /// <summary>The match score after the event, e.g. "1:0"</summary>
        public string MatchScore { get; internal set; }
        /// <summary>The period score after the event</summary>
        public string PeriodScore { get; internal set; }
        /// <summary>The set score after the event</summary>
        public string SetScore { get; internal set; }
        /// <summary>The game score after the event</summary>
        public string GameScore { get; internal set; }
        /// <summary>The inning scores (baseball)</summary>
        public List<InningScore> InningScores { get; internal set; }
        /// <summary>Every attribute the server gave, by its name on the wire (e.g. "matchscore" -> "1:0")</summary>
        public IDictionary<string, string> Values { get; internal set; }

        /// <summary>
        /// Gives the main attributes
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<ScoutEvent>(this)
                    .Append(m => m.Id)
                    .Append(m => m.TypeId)
                    .Append(m => m.Info)
                    .Append(m => m.Side)
                    .Append(m => m.MatchTime)
                    .Append(m => m.MatchScore)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
