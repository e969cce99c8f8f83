namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// A configuration section element used for configuration of the Vbl live odds feed
    /// </summary>
    public class SdkConfigurationLiveOddsVbl : SdkConfigurationLiveOdds
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationLiveOddsVbl"/> class.
        /// </summary>
        protected internal SdkConfigurationLiveOddsVbl()
        { }
    }
}
