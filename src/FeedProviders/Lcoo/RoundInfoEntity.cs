using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
	/// Provides information about a round
	/// </summary>
	[Serializable]
	public class RoundInfoEntity
	{
		/// <summary>
		/// Gets the cup round i.e. Quarter-finals
		/// </summary>
		public string Cupround { get; internal set; }

		/// <summary>
		/// Gets round ID
		/// </summary>
		public long? Id { get; internal set; }

		/// <summary>
		/// Gets the match number within the round
		/// </summary>
		public string MatchNr { get; internal set; }

		/// <summary>
		/// Gets the round
		/// </summary>
		public long? Round { get; internal set; }

		/// <summary>
		/// Returns a <see cref="string" /> that represents the current <see cref="RoundInfoEntity" />.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents the current <see cref="RoundInfoEntity" />.</returns>
		public override string ToString()
		{
			// Guarded so a partially filled round still yields a summary.
			try
			{
				// Cupround and MatchNr are free text, while Id and Round are nullable numbers, so
				// a missing round prints as empty rather than 0.
				return new ToStringBuilder<RoundInfoEntity>(this)
					.Append(m => m.Cupround)
					.Append(m => m.Id)
					.Append(m => m.MatchNr)
					.Append(m => m.Round)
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
