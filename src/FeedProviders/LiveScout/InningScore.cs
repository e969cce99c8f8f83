using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents the inning score for both teams during a match.
    /// </summary>
    [Serializable]
    public class InningScore
    {
        /// <summary>
        /// Gets the sequence number for the current inning
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the sequence number for the current inning.
        /// </value>
        public int Inning { get; internal set; }

        /// <summary>
        /// Gets the combined score for the current inning
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the combined score for the current inning.
        /// </value>
        public HomeAway<int> Score { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="InningScore"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="InningScore"/>.</returns>
        public override string ToString()
        {
            // Any exception, including one raised while formatting the nested Score, is caught
            // here and becomes fixed text.
            try
            {
                // Score is a HomeAway of int, so its own text form decides how the home and away
                // values appear. Only Inning is a plain number.
                return new ToStringBuilder<InningScore>(this)
                    .Append(this, m => m.Inning)
                    .Append(this, m => m.Score)
                    .ToString();
            }
            catch (Exception)
            {
                // On failure the inning number is lost along with the score.
                return "Error at ToString()";
            }
        }
    }
}
