using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents result
    /// </summary>
    [Serializable]
    public class ResultEntity
    {
        /// <summary>
        /// Gets the comment element
        /// </summary>
        public CommentEntity Comment { get; internal set; }

        /// <summary>
        /// Gets the intermediate score information
        /// </summary>
        public ScoresInfoEntity ScoresInfo { get; internal set; }

        /// <summary>
        /// Gets the winning outcome
        /// </summary>
        public WinningOutcomeEntity WinningOutcome { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="ResultEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="ResultEntity" />.</returns>
        public override string ToString()
        {
            // Each nested result part renders through its own ToString; failures here return the
            // fallback text.
            try
            {
                // Comment, ScoresInfo and WinningOutcome may each be null independently.
                return new ToStringBuilder<ResultEntity>(this)
                    // Object properties
                    .Append(m => m.Comment)
                    .Append(m => m.ScoresInfo)
                    .Append(m => m.WinningOutcome)
                    .ToString();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }

        }
    }
}
