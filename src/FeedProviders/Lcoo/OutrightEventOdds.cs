using System;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
	/// Class OutrightEventOdds
	/// </summary>
	[Serializable]
	public class OutrightEventOdds : EventArgs
	{
		/// <summary>
		/// Gets the outright entity sent from feed
		/// </summary>
		/// <value>The outright entity</value>
		public OutrightEntity OutrightEntity { get; internal set; }
    }
}
