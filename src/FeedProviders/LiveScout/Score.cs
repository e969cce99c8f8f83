using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.ProtocolProviders.LiveScout.Server;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents a score for a single team used in encapsulated complex score for every <see cref="Event"/> if applicable. (e.g. for tennis, baseball)
    /// </summary>
    [Serializable]
    public class Score
    {
        /// <summary>
        /// Gets the score type
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the score type (e.g. "regular')
        /// </value>
        public string Type { get; }

        /// <summary>
        /// Gets the score value for first team
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the score value for first team
        /// </value>
        public double Team1 { get; }

        /// <summary>
        /// Gets the score value for second team
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the score value for second team
        /// </value>
        public double Team2 { get; }

        /// <summary>
        /// Gets the sub score.
        /// </summary>
        /// <value>
        /// The sub score
        /// </value>
        public Score SubScore { get; }

        /// <summary>
        /// These properties are get-only, so this constructor is the only place they are set;
        /// instances cannot change afterwards.
        /// </summary>
        internal Score(score score)
        {
            // A null input is allowed and yields an empty Score: Type and SubScore stay null, and
            // Team1 and Team2 stay 0.
            if (score != null)
            {
                // Type is copied as given, including null.
                Type = score.type;
                // The team values are doubles.
                Team1 = score.t1;
                Team2 = score.t2;
                // This recursion mirrors the nesting of score1, one Score per level. A three-level
                // input produces a chain of three, and the innermost SubScore is null.
                SubScore = score.score1 != null ? new Score(score.score1) : null;
            }
        }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Score"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Score"/>.</returns>
        public override string ToString()
        {
            // Formatting walks the SubScore chain through its ToString. Any exception at any depth
            // is caught here, and the whole chain then becomes the fixed text.
            try
            {
                // SubScore is appended last, so the nested levels appear after this level's Type,
                // Team1 and Team2.
                return new ToStringBuilder<Score>(this)
                    .Append(this, m => m.Type)
                    .Append(this, m => m.Team1)
                    .Append(this, m => m.Team2)
                    .Append(this, m => m.SubScore)
                    .ToString();
            }
            catch (Exception)
            {
                // This fallback replaces the entire nested chain, not just the level that failed.
                return "Error at ToString()";
            }
        }
    }
}
