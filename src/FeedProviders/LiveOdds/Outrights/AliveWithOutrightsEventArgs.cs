using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="AliveWithOutrights"/>
    /// </summary>
    [Serializable]
    public class AliveWithOutrightsEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AliveWithOutrightsEventArgs"/> class
        /// </summary>
        /// <param name="alive_with_outrights">The <see cref="AliveWithOutrights"/></param>
        /// <exception cref="ArgumentNullException"><paramref name="alive_with_outrights"/> is null</exception>
        public AliveWithOutrightsEventArgs(AliveWithOutrights alive_with_outrights)
        {
            if (alive_with_outrights == null)
            {
                throw new ArgumentNullException("alive_with_outrights");
            }
            AliveWithOutrights = alive_with_outrights;
        }

        /// <summary>
        /// Gets the <see cref="AliveWithOutrights"/>
        /// </summary>
        public AliveWithOutrights AliveWithOutrights { get; private set; }
    }
}
