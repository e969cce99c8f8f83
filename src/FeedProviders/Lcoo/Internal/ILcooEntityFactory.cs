using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming;

namespace Renlavan.SDK.FeedProviders.Lcoo.Internal
{
    /// <summary>
    /// Builds the entities of an Lcoo message
    /// </summary>
    public interface ILcooEntityFactory
    {
        /// <summary>
        /// Builds the match, outright and three-ball entities of a message
        /// </summary>
        /// <param name="orig">The message</param>
        /// <exception cref="Renlavan.SDK.Common.Exceptions.InvalidDataReceivedException">The message has no sports or an unreadable timestamp</exception>
        LcooBetDataEntity BuildLcooEntity(DalvemexBetData orig);
    }
}
