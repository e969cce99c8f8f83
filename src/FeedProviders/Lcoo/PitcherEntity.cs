using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
	/// Represents a pitcher
	/// </summary>
	[Serializable]
	public class PitcherEntity
	{
		/// <summary>
		/// Gets the hand
		/// </summary>
		public Hand Hand { get; internal set; }

		/// <summary>
		/// Gets the name
		/// </summary>
		public string Name { get; internal set; }

		/// <summary>
		/// Returns a <see cref="string" /> that represents the current <see cref="PitcherEntity" />.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents the current <see cref="PitcherEntity" />.</returns>
		public override string ToString()
		{
			// Guarded like the other entities, so rendering a pitcher never throws.
			try
			{
				// Hand is rendered through its enum text and Name as given.
				return new ToStringBuilder<PitcherEntity>(this)
					.Append(m => m.Hand)
					.Append(m => m.Name)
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
