/*
 * An abstract base for LiveScout messages that extends EntityBase. Derived classes supply EventId
 * and Priority and end their own ToString with this class's text. The KnownType attributes let
 * data contract serialization accept the listed types wherever this base type is declared.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    [KnownType(typeof(MatchBooking))]
    [KnownType(typeof(MatchList))]
    [KnownType(typeof(MatchListUpdate))]
    [KnownType(typeof(MatchStop))]
    [KnownType(typeof(Manager))]
    [KnownType(typeof(MatchUpdate))]
    [KnownType(typeof(MatchUpdate))]
    [KnownType(typeof(ScoutInfos))]
    [KnownType(typeof(Lineups))]
    [KnownType(typeof(ConnectionTest))]
    public abstract class ScoutEntityBase : EntityBase
    {
        /// <summary>
        /// Protected internal, so only derived classes or code in this assembly can construct it.
        /// </summary>
        protected internal ScoutEntityBase()
        { }

        public override string ToString()
        {
            try
            {
                // Wraps the EntityBase text and ends with ToStringWithoutTypeName rather than
                // ToString.
                return new ToStringBuilder<ScoutEntityBase>(this)
                    .Append(base.ToString())
                    .ToStringWithoutTypeName();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
