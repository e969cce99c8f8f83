using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a category
    /// </summary>
    [Serializable]
    public class CategoryEntity : TextsEntity
    {
        /// <summary>
        /// Gets the id of the category
        /// </summary>
        /// <value>The id of the category</value>
        public long Id { get; internal set; }

        /// <summary>
        /// Gets the iso id of the category
        /// </summary>
        /// <value>The iso id of the category</value>
        public long? IsoId { get; internal set; }

        /// <summary>
        /// Gets the iso name of the category
        /// </summary>
        /// <value>The iso name of the category</value>
        public string IsoName { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors are caught and give a fixed string.
            try
            {
                // Adds the inherited texts without a type name first, so only the CategoryEntity
                // name appears. IsoId is nullable.
                return new ToStringBuilder<CategoryEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .Append(m => m.Id)
                    .Append(m => m.IsoId)
                    .Append(m => m.IsoName)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
