/*
 * Describes one player in a match: id, name and nickname, shirt number, position, substitute flag,
 * an optional order, lists of match roles and attributes, and team side. As a ScoutEntityBase it
 * reports no event id and a fixed low priority. Only this assembly can create or change instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class Player : ScoutEntityBase
    {
        /// <summary>
        /// The internal constructor keeps creation inside this assembly.
        /// </summary>
        internal Player()
        { }

        public int Id { get; internal set; }
        public List<MatchRole> MatchRoles { get; internal set; }
        public List<Attribute> Attributes { get; internal set; }
        public bool IsSubstitute { get; internal set; }
        public string Name { get; internal set; }
        public string Position { get; internal set; }
        public int ShirtNumber { get; internal set; }
        public Team Team { get; internal set; }
        public string Nickname { get; internal set; }
        /// <summary>
        /// Nullable, so an unset order stays null rather than reading as 0.
        /// </summary>
        public int? Order { get; internal set; }

        /// <summary>
        /// Always null: a player carries no event id of its own, unlike MatchUpdate and ScoutInfos.
        /// </summary>
        protected internal override long? EventId => null;

        protected internal override Priority Priority => Priority.LOW;

        public override string ToString()
        {
            try
            {
                // Team is not appended, so it never shows in this text. The base class text is
                // appended last, after the player's own properties.
                return new ToStringBuilder<Player>(this)
                    .Append(m => m.Attributes)
                    .Append(m => m.Id)
                    .Append(m => m.IsSubstitute)
                    .Append(m => m.MatchRoles)
                    .Append(m => m.Name)
                    .Append(m => m.Nickname)
                    .Append(m => m.Position)
                    .Append(m => m.ShirtNumber)
                    .Append(m => m.Order)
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
