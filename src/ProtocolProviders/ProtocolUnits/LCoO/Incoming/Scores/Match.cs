using System;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Scores
{
    /// <summary>
    /// A match of the Lcoo scores messages, which the SDK does not read yet; the entity factory imports
    /// this namespace and so names the odds match <c>Incoming.Match</c> apart from this one
    /// </summary>
    [Serializable]
    public class Match
    {
    }
}
