using System;

namespace Renlavan.SDK.FeedProviders.Common
{
    /// <summary>
    /// A pair of values, one for the home team and one for the away team
    /// </summary>
    /// <typeparam name="T">The type of the values</typeparam>
    [Serializable]
    public class HomeAway<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HomeAway{T}"/> class
        /// </summary>
        /// <param name="home">The value of the home team</param>
        /// <param name="away">The value of the away team</param>
        public HomeAway(T home, T away)
        {
            Home = home;
            Away = away;
        }

        /// <summary>
        /// Gets the value of the home team
        /// </summary>
        public T Home { get; private set; }

        /// <summary>
        /// Gets the value of the away team
        /// </summary>
        public T Away { get; private set; }

        /// <summary>
        /// Returns the pair as "home:away", e.g. "2:1"; a null value is left empty
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", Home, Away);
        }
    }
}
