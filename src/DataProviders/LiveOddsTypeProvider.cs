using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.DataProviders
{
    /// <summary>
    /// The bet type catalogue of a LiveOdds feed, learnt from the feed's own messages: each odds
    /// element adds its bet type (key: typeid and subtype; name: the wire type) and each of its
    /// odds fields an outcome (name: the field's type). The messages carry no bet type
    /// translations, so the names are the international ones only.
    /// </summary>
    /// <remarks>
    /// It subscribes to the protocol provider when built, before the feed does, so a bet type is
    /// known by the time the feed converts the first message that carries it. A stored
    /// <see cref="BetValue"/> is never changed: a new outcome replaces it with a new one.
    /// </remarks>
    public class LiveOddsTypeProvider : ILiveOddsTypeProvider
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsTypeProvider));

        private readonly object m_lock = new object();

        private readonly Dictionary<BetTypeKey, BetValue> m_bet_types = new Dictionary<BetTypeKey, BetValue>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsTypeProvider"/> class
        /// </summary>
        /// <param name="protocol_provider">The protocol provider of the feed whose messages are read</param>
        /// <param name="sdk_config">The SDK configuration</param>
        /// <param name="live_odds_config">The feed's configuration</param>
        /// <param name="sdk_logger">The feed's logger</param>
        public LiveOddsTypeProvider(IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config, ISdkLogger sdk_logger)
        {
            if (protocol_provider == null)
            {
                throw new ArgumentNullException("protocol_provider");
            }
            protocol_provider.OnParsedMessageReceived += ParsedMessageReceivedHandler;
        }

        /// <summary>
        /// Gets the languages bet type translations are available in
        /// </summary>
        public IEnumerable<string> AvailableTranslations
        {
            get
            {
                lock (m_lock)
                {
                    return m_bet_types.Values
                        .SelectMany(bet_type => bet_type.Name.AvailableTranslationLanguages
                            .Concat(bet_type.Outcomes.Values.SelectMany(outcome => outcome.Translation.AvailableTranslationLanguages)))
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Starts the provider (the catalogue is learnt whenever the feed receives messages)
        /// </summary>
        public void Start()
        {
            g_log.Debug("LiveOdds type provider started");
        }

        /// <summary>
        /// Stops the provider (the catalogue learnt so far is kept)
        /// </summary>
        public void Stop()
        {
            g_log.Debug("LiveOdds type provider stopped");
        }

        /// <summary>
        /// Gets all bet types seen so far
        /// </summary>
        /// <returns>The bet types</returns>
        public BetValue[] GetAllBetTypes()
        {
            lock (m_lock)
            {
                return m_bet_types.Values.ToArray();
            }
        }

        /// <summary>
        /// Gets a bet type
        /// </summary>
        /// <param name="key">The bet type's key</param>
        /// <returns>The bet type, or null if it has not been seen</returns>
        public BetValue GetBetType(BetTypeKey key)
        {
            if (key == null)
            {
                return null;
            }
            BetValue bet_type;
            lock (m_lock)
            {
                m_bet_types.TryGetValue(key, out bet_type);
            }
            return bet_type;
        }

        /// <summary>
        /// Learns the bet types and outcomes of a message's odds
        /// </summary>
        private void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse response)
        {
            var message = response as DalvemexLiveOdds;
            if (message == null || message.Match == null)
            {
                return;
            }
            try
            {
                foreach (var odds in message.Match.Where(match => match.Odds != null).SelectMany(match => match.Odds))
                {
                    Learn(odds);
                }
            }
            catch (Exception ex)
            {
                g_log.Error("Could not read the bet types of a message", ex);
            }
        }

        /// <summary>
        /// Adds a bet type, or the outcomes it lacks, to the catalogue
        /// </summary>
        private void Learn(DalvemexLiveOddsMatchOdds odds)
        {
            var key = new BetTypeKey(odds.typeid, odds.subtypeSpecified ? odds.subtype : (int?)null);
            var outcome_names = (odds.Items ?? new DalvemexLiveOddsMatchOddsOddsField[0])
                .Select(field => field.type)
                .Where(name => !string.IsNullOrEmpty(name));
            lock (m_lock)
            {
                BetValue known;
                m_bet_types.TryGetValue(key, out known);
                var new_outcomes = outcome_names.Where(name => known == null || !known.Outcomes.ContainsKey(name)).Distinct().ToList();
                if (known != null && new_outcomes.Count == 0)
                {
                    return;
                }
                var outcomes = known == null ? new Dictionary<string, BetOutcome>() : new Dictionary<string, BetOutcome>(known.Outcomes);
                foreach (var name in new_outcomes)
                {
                    outcomes[name] = new BetOutcome { Translation = new LocalizedString(name) };
                }
                m_bet_types[key] = new BetValue
                {
                    Key = key,
                    Name = known == null ? new LocalizedString(odds.type.ToString()) : known.Name,
                    Outcomes = outcomes
                };
                if (known == null)
                {
                    g_log.DebugFormat("New bet type {0} ({1})", key, odds.type);
                }
            }
        }
    }
}
