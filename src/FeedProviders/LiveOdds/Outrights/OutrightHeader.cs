using System;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// The state of one outright as a message gives it
    /// </summary>
    [Serializable]
    public class OutrightHeader : EventHeader
    {
    }
}
