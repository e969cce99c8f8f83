using System;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
	/// Class MatchEventOdds
	/// </summary>
	[Serializable]
	public class MatchEventOdds : EventArgs
	{
		/// <summary>
		/// Gets the match entity sent from feed
		/// </summary>
		/// <value>The match entity</value>
		public MatchEntity MatchEntity { get; internal set; }
    }
}
