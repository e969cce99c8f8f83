using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents a jersey for live adapters that includes the pitch. 
    /// The jersey can be specified for reach player.
    /// </summary>
    [Serializable]
    public class Jersey
    {
        /// <summary>
        /// Gets the colorful representation of the base
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of the base
        /// </value>
        public string Base { get; internal set; }

        /// <summary>
        /// Gets the colorful representation of the horizontal stripes
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of the horizontal stripes
        /// </value>
        public string HorizontalStripes { get; internal set; }

        /// <summary>
        /// Gets the part of the jersey to which the colors apply
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the part of the jersey to which the colors apply
        /// </value>
        public int JerseyType { get; internal set; }

        /// <summary>
        /// Gets the number depicted on the shirt
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number depicted on the shirt
        /// </value>
        public string Number { get; internal set; }

        /// <summary>
        /// Gets the colorful representation of the outline
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of outline
        /// </value>
        public string Outline { get; internal set; }

        /// <summary>
        /// Gets the type of shirt
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the type of shirt
        /// </value>
        public string ShirtType { get; internal set; }

        /// <summary>
        /// Gets the side depicted for the pitch representation 
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the side depicted for the pitch representation .
        /// </value>
        public int Side { get; internal set; }

        /// <summary>
        /// Gets the colorful representation of the sleeves
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of the sleeves
        /// </value>
        public string Sleeve { get; internal set; }

        /// <summary>
        /// Gets the colorful representation of the splits
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of the splits
        /// </value>
        public string Split { get; internal set; }

        /// <summary>
        /// Gets the colorful representation of the colorful squares
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of the colorful squares
        /// </value>
        public string Squares { get; internal set; }

        /// <summary>
        /// Gets the colorful representation of the vertical stripes
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the colorful representation of the vertical stripes
        /// </value>
        public string VerticalStripes { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Jersey"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Jersey"/>.</returns>
        public override string ToString()
        {
            // With eleven fields formatted, any exception from any of them is caught, and the
            // whole result becomes the fixed message.
            try
            {
                // The calls follow the alphabetical order of the property names, not the order of
                // the jersey's visual parts. When adding a property, insert its call in the
                // matching place so the log layout stays predictable. JerseyType and Side are ints
                // and the rest are strings. Unset strings are passed on as null, while unset ints
                // arrive as 0, so a missing JerseyType or Side cannot be told apart from an
                // explicit zero.
                return new ToStringBuilder<Jersey>(this)
                    .Append(this, m => m.Base)
                    .Append(this, m => m.HorizontalStripes)
                    .Append(this, m => m.JerseyType)
                    .Append(this, m => m.Number)
                    .Append(this, m => m.Outline)
                    .Append(this, m => m.ShirtType)
                    .Append(this, m => m.Side)
                    .Append(this, m => m.Sleeve)
                    .Append(this, m => m.Split)
                    .Append(this, m => m.Squares)
                    .Append(this, m => m.VerticalStripes)
                    .ToString();
            }
            catch (Exception)
            {
                // If formatting fails, nothing about the jersey is logged except this fixed text.
                return "Error at ToString()";
            }
        }
    }
}
