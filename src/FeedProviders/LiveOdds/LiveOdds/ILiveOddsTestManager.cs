namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// Test helpers of a LiveOdds feed that runs against the test server
    /// </summary>
    public interface ILiveOddsTestManager
    {
    }
}
