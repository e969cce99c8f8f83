namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// Delegates of the configuration events
    /// </summary>
    public static class SdkConfigurationDelegates
    {
        public delegate void ConfigReloadedDelegate();
    }

    /// <summary>
    /// The SDK configuration: one element a feed or service
    /// </summary>
    public interface ISdkConfiguration
    {
        /// <summary>
        /// Raised when the configuration was reloaded from its file
        /// </summary>
        event SdkConfigurationDelegates.ConfigReloadedDelegate OnConfigurationReloaded;

        SdkConfigurationLiveOddsBetPal BetPal { get; }
        SdkConfigurationCommon Common { get; }
        SdkConfigurationDynamic Dynamic { get; }
        SdkConfigurationLcoo Lcoo { get; }
        SdkConfigurationLiveOdds LiveOdds { get; }
        SdkConfigurationLiveOddsBetTypes LiveOddsBetTypes { get; }
        SdkConfigurationLiveOddsVbl LiveOddsVbl { get; }
        SdkConfigurationLiveOddsVdr LiveOddsVdr { get; }
        SdkConfigurationLiveOddsVfc LiveOddsVfc { get; }
        SdkConfigurationLiveOddsVfl LiveOddsVfl { get; }
        SdkConfigurationLiveOddsVhc LiveOddsVhc { get; }
        SdkConfigurationLiveOddsVto LiveOddsVto { get; }
        SdkConfigurationLiveOddsLivePlex LivePlex { get; }
        SdkConfigurationLiveScout LiveScout { get; }
        SdkConfigurationMessageDispatcher MessageDispatcher { get; }
        SdkConfigurationOddsCreator OddsCreator { get; }
        SdkConfigurationPersistentState PersistentState { get; }
        SdkConfigurationLiveOddsSoccerRoulette SoccerRoulette { get; }
    }

    /// <summary>
    /// Builds the SDK configuration
    /// </summary>
    public interface IConfigFactory
    {
        ISdkConfiguration BuildConfig();
    }
}
