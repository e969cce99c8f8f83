using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using log4net;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.DataProviders
{
    /// <summary>
    /// The bet-type catalogue of a LiveOdds feed, fetched on <see cref="Start"/> from the URL of the
    /// <c>LiveOddsBetTypes</c> configuration element with the feed's languages:
    /// <c>&lt;BetTypes&gt;&lt;BetType typeid="1" subtype=".." name="threeway"&gt;&lt;Name lang="de"&gt;..&lt;/Name&gt;
    /// &lt;Outcome name="1"&gt;&lt;Name lang="de"&gt;..&lt;/Name&gt;&lt;/Outcome&gt;&lt;/BetType&gt;&lt;/BetTypes&gt;</c>
    /// </summary>
    public class LiveOddsTypeProvider : ILiveOddsTypeProvider
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsTypeProvider));

        private readonly ISdkConfiguration m_sdk_config;
        private readonly SdkConfigurationLiveOdds m_live_odds_config;
        private readonly ISdkLogger m_sdk_logger;
        private volatile Dictionary<BetTypeKey, BetValue> m_bet_types = new Dictionary<BetTypeKey, BetValue>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsTypeProvider"/> class
        /// </summary>
        public LiveOddsTypeProvider(IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config, ISdkLogger sdk_logger)
        {
            m_sdk_config = sdk_config;
            m_live_odds_config = live_odds_config;
            m_sdk_logger = sdk_logger;
        }

        /// <summary>
        /// Gets the languages the catalogue has translations in
        /// </summary>
        public IEnumerable<string> AvailableTranslations
        {
            get
            {
                return m_bet_types.Values
                    .SelectMany(bet_type => bet_type.Name.AvailableTranslationLanguages
                        .Concat(bet_type.Outcomes.Values.SelectMany(outcome => outcome.Translation.AvailableTranslationLanguages)))
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToList();
            }
        }

        /// <summary>
        /// Fetches the catalogue (once); a failure is logged and leaves the catalogue empty
        /// </summary>
        public void Start()
        {
            var url = m_sdk_config.LiveOddsBetTypes.Url;
            if (string.IsNullOrEmpty(url) || m_bet_types.Count > 0)
            {
                return;
            }
            url += (url.Contains('?') ? "&" : "?") + "lang=" + Uri.EscapeDataString(string.Join(",", m_live_odds_config.Languages ?? new string[0]));
            try
            {
                using (var client = new WebClient())
                {
                    m_bet_types = XDocument.Parse(client.DownloadString(url)).Root.Elements("BetType")
                        .Select(bet_type => new BetValue
                        {
                            Key = new BetTypeKey((int)bet_type.Attribute("typeid"), (int?)bet_type.Attribute("subtype")),
                            Name = Translated((string)bet_type.Attribute("name"), bet_type),
                            Outcomes = bet_type.Elements("Outcome").ToDictionary(outcome => (string)outcome.Attribute("name"),
                                outcome => new BetOutcome { Translation = Translated((string)outcome.Attribute("name"), outcome) })
                        })
                        .ToDictionary(bet_type => bet_type.Key);
                }
                g_log.InfoFormat("{0} bet types fetched from {1}", m_bet_types.Count, url);
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogAlert(Level.Error, string.Format("Could not fetch the bet types from {0}", url), ex);
            }
        }

        /// <summary>
        /// Nothing to stop: the catalogue is fetched once
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Gets every bet type of the catalogue
        /// </summary>
        public BetValue[] GetAllBetTypes()
        {
            return m_bet_types.Values.ToArray();
        }

        /// <summary>
        /// Gets a bet type by its type id and sub type, or null
        /// </summary>
        public BetValue GetBetType(BetTypeKey key)
        {
            BetValue bet_type = null;
            if (key != null)
            {
                m_bet_types.TryGetValue(key, out bet_type);
            }
            return bet_type;
        }

        private static LocalizedString Translated(string international, XElement element)
        {
            var text = new LocalizedString(international);
            foreach (var name in element.Elements("Name"))
            {
                text.AddTranslation((string)name.Attribute("lang"), name.Value);
            }
            return text;
        }
    }
}
