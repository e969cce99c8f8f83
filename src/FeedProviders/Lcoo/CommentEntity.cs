using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a comment about a fixture
    /// </summary>
    [Serializable]
    public class CommentEntity : TextsEntity
    {
        /// <summary>
        /// Gets the language identification
        /// </summary>
        /// <value>The language </value>
        public string Language { get; internal set; }

        /// <summary>
        /// Gets the comment text
        /// </summary>
        /// <value>The comment text</value>
        public string Value { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors give a fixed error text.
            try
            {
                // The inherited texts come first without their type name, followed by the language
                // and the comment text.
                return new ToStringBuilder<CommentEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .Append(m => m.Language)
                    .Append(m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
