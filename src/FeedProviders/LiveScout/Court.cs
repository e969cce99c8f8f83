using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents the attributes for a court.
    /// </summary>
    [Serializable]
    public class Court
    {
        /// <summary>
        /// Gets the court sequence for doubles matches.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the sequence. (Note, 0 not if 1 is used.)
        /// </value>
        public int? CourtSeq { get; internal set; }

        /// <summary>
        /// Gets the identifier of the court.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the id of court
        /// </value>
        public int Id { get; internal set; }

        /// <summary>
        /// Gets the name of the court.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the name of court
        /// </value>
        public string Name { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Court"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Court"/>.</returns>
        public override string ToString()
        {
            // Any exception during formatting is swallowed and replaced by fixed text, so ToString
            // on a Court never throws.
            try
            {
                // CourtSeq is nullable, so a court without a sequence is passed on as null rather
                // than 0. The builder therefore receives a value it can tell apart from an
                // explicit zero.
                return new ToStringBuilder<Court>(this)
                    .Append(this, m => m.CourtSeq)
                    .Append(this, m => m.Id)
                    .Append(this, m => m.Name)
                    .ToString();
            }
            catch (Exception)
            {
                // This fixed text replaces the whole representation, including Id and Name.
                return "Error at ToString()";
            }
        }
    }
}
