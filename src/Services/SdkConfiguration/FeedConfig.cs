/*
 * Holds fixed per-feed settings keyed by the nested ServerType enum, in three tables: connection
 * endpoint and keep-alive timing, a feed name for logging, and protocol rate limits with a login
 * flag. Each table is a private static dictionary filled by a collection initializer, and each is
 * then passed to a CloningDictionary exposed as a public static readonly field. C# runs static
 * field initializers in textual order, so every private table is built before the public field
 * that wraps it. The string constants are compile-time values and can be used in any initializer
 * wherever they sit.
 */
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Services.RateLimiter;
using System;
using System.Collections.Generic;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// Class with available feed configurations
    /// </summary>
    public static class FeedConfig
    {
        /// <summary>
        /// Protocol defined server types
        /// </summary>
        public enum ServerType
        {
            /// <summary>
            /// Live Odds VFC - Virtual Academy Football
            /// </summary>
            LIVEODDS_VFC, 
            /// <summary>
            /// Live Odds VFC Test - Virtual Academy Football
            /// </summary>
            LIVEODDS_VFC_TEST,
            /// <summary>
            /// Live Odds VBL - Virtual Euroleague Basketball
            /// </summary>
            LIVEODDS_VBL, 
            /// <summary>
            /// Live Odds VBL Test - Virtual Euroleague Basketball
            /// </summary>
            LIVEODDS_VBL_TEST,
            /// <summary>
            /// Live Odds VFL - Virtual Football League
            /// </summary>
            LIVEODDS_VFL, 
            /// <summary>
            /// Live Odds VFL Test - Virtual Football League
            /// </summary>
            LIVEODDS_VFL_TEST,
            // ReSharper disable once InconsistentNaming
            /// <summary>
            /// Live Odds VHC - Virtual Ice Hockey Champions League
            /// </summary>
            LIVEODDS_VHC,
            // ReSharper disable once InconsistentNaming
            /// <summary>
            /// Live Odds VHC Test - Virtual Ice Hockey Champions League
            /// </summary>
            LIVEODDS_VHC_TEST,
            // ReSharper disable once InconsistentNaming
            /// <summary>
            /// Live Odds VTO - Virtual Tennis Open
            /// </summary>
            LIVEODDS_VTO, 
            // ReSharper disable once InconsistentNaming
            /// <summary>
            /// Live Odds VTO Test - Virtual Tennis Open
            /// </summary>
            LIVEODDS_VTO_TEST,
            // ReSharper disable once InconsistentNaming
            /// <summary>
            /// Live Odds VDR - Virtual Drag Racing
            /// </summary>
            LIVEODDS_VDR, 
            // ReSharper disable once InconsistentNaming
            /// <summary>
            /// Live Odds VDR Test - Virtual Drag Racing
            /// </summary>
            LIVEODDS_VDR_TEST,  
            /// <summary>
            /// Live Odds SSL
            /// </summary>
            LIVEODDS, 
            /// <summary>
            /// Live Odds non-SSL
            /// </summary>
            LIVEODDS_UNSECURE, 
            /// <summary>
            /// Live Odds test SSL
            /// </summary>
            LIVEODDS_TEST, 
            /// <summary>
            /// Live Odds test non-SSL 
            /// </summary>
            LIVEODDS_TEST_UNSECURE, 
            /// <summary>
            /// Live Odds BetPal test 
            /// </summary>
            LIVEODDS_BETPAL_TEST,
            /// <summary>
            /// Live Odds BetPal 
            /// </summary>
            LIVEODDS_BETPAL,
            /// <summary>
            /// Live Odds LivePlex 
            /// </summary>
            LIVEODDS_LIVEPLEX,
            /// <summary>
            /// Live Odds SoccerRoulette 
            /// </summary>
            LIVEODDS_SOCCERROULETTE,
            /// <summary>
            /// Live Odds SoccerRoulette Test
            /// </summary>
            LIVEODDS_SOCCERROULETTE_TEST,
            /// <summary>
            /// Live Scout 
            /// </summary>
            LIVESCOUT,
            /// <summary>
            /// Live Scout test 
            /// </summary>
            LIVESCOUT_TEST, 
            /// <summary>
            /// Odds Creator 
            /// </summary>
            ODDS_CREATOR,
            /// <summary>
            /// LCoO
            /// </summary>
            LCOO 
        }

        /// <summary>
        /// Base name for login gates; each protocol entry puts a feed prefix in front, so "LO_" +
        /// LOGIN_LIM gives "LO_LoginLimiter". Every login gate in the protocol table is built with
        /// 90 and a ten-minute span. The LIVESCOUT and LIVESCOUT_TEST entries are the only non-null
        /// protocol entries that set no LoginLimiter.
        /// </summary>
        const string LOGIN_LIM = "LoginLimiter";
        /// <summary>
        /// Base name used both for the composite AndRateGate and for the single RateGate of the
        /// LIVESCOUT entries; the numbered suffixes below name the gates inside a composite. For
        /// example, "LO_ReqLimiter" groups "LO_ReqLimiter_1", "LO_ReqLimiter_2" and, where present,
        /// "LO_ReqLimiter_3".
        /// </summary>
        const string REQ_LIM = "ReqLimiter";
        /// <summary>
        /// Suffix "_1" (giving for example "VBL_ReqLimiter_1") names the first gate of every
        /// composite, which is built with 450 and a five-minute span in every entry of the protocol
        /// table.
        /// </summary>
        const string REQ_LIM_1 = REQ_LIM + "_1";
        /// <summary>
        /// Suffix "_2" names the second gate of every composite, always built with 1800 and a
        /// one-hour span. As plain arithmetic, an hour holds twelve five-minute spans, and twelve
        /// times 450 is 5400, three times the 1800 paired with the hour, so the two numbers are not
        /// scaled copies of each other.
        /// </summary>
        const string REQ_LIM_2 = REQ_LIM + "_2";
        /// <summary>
        /// Suffix "_3" names a third gate built with 9000 and a one-day span; it appears only in
        /// the LIVEODDS, LIVEODDS_UNSECURE, LIVEODDS_TEST, LIVEODDS_BETPAL, LIVEODDS_BETPAL_TEST
        /// and LIVEODDS_LIVEPLEX composites, and every other composite holds two gates. For
        /// comparison, a day holds 24 hours and 24 times 1800 is 43200.
        /// </summary>
        const string REQ_LIM_3 = REQ_LIM + "_3";
        /// <summary>
        /// Base name for EventRequestLimiter gates, all built with a five-minute span. The number
        /// is 800 for LIVEODDS, LIVEODDS_UNSECURE, LIVEODDS_TEST, LIVEODDS_LIVEPLEX and
        /// LIVEODDS_SOCCERROULETTE and 200 for every other entry that has one; the two LIVESCOUT
        /// entries set EventRequestLimiter to null instead.
        /// </summary>
        const string MATCH_REQ_LIM = "MatchReqLimiter";

        /// <summary>
        /// Connection table. It has a key for every ServerType except LCOO, and ODDS_CREATOR is
        /// present with a null value, so a reader must handle both a missing key and a null result.
        /// Each virtual-sport pair, such as LIVEODDS_VBL and LIVEODDS_VBL_TEST, shares a port and a
        /// 20-second server-alive timeout and differs only in host. The two UseSSL false entries
        /// set no CipherSettings and use the port one below their SSL counterpart (1960 against
        /// 1961, 1984 against 1985). LIVEODDS and LIVEODDS_LIVEPLEX have the same host and port.
        /// </summary>
        readonly private static IDictionary<ServerType, IConnectionData> g_connection_data = 
            new Dictionary<ServerType, IConnectionData>
            {
                {
                    ServerType.LIVEODDS_VFC, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "vsportsodds.feeds.example", Port = 1991, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VFC_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "virtualstaging2.feeds.example", Port = 1991, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VBL,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "vsportsodds.feeds.example", Port = 1989, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VBL_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "virtualstaging2.feeds.example", Port = 1989, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VHC,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "vsportsodds.feeds.example", Port = 1983, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VHC_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "virtualstaging2.feeds.example", Port = 1983, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VTO,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "vsportsodds.feeds.example", Port = 1987, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VTO_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "virtualstaging2.feeds.example", Port = 1987, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VDR,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "vsportsodds.feeds.example", Port = 1985, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VDR_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "virtualstaging2.feeds.example", Port = 1985, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VFL,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "vsportsodds.feeds.example", Port = 1981, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_VFL_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(20), Hostname = "virtualstaging2.feeds.example", Port = 1981, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "liveplex.feeds.example", Port = 1961, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_UNSECURE, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "liveplex.feeds.example", Port = 1960, UseSSL = false}
                },
                {
                    ServerType.LIVEODDS_TEST, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "liveoddstest.feeds.example", Port = 1985, UseSSL = true, CipherSettings = new CipherSettings() } 
                },
                {
                    ServerType.LIVEODDS_TEST_UNSECURE, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "liveoddstest.feeds.example", Port = 1984, UseSSL = false }
                },
                {
                    ServerType.LIVESCOUT, 
                    new ConnectionData { ClientAliveMsgTimeout = TimeSpan.FromSeconds(20), ServerAliveMsgTimeout = TimeSpan.FromSeconds(8), Hostname = "livedata.feeds.example", Port = 2017, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVESCOUT_TEST, 
                    new ConnectionData { ClientAliveMsgTimeout = TimeSpan.FromSeconds(20), ServerAliveMsgTimeout = TimeSpan.FromSeconds(8), Hostname = "replay.livedata.feeds.example", Port = 2047, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_BETPAL, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "betpal.feeds.example", Port = 3002, UseSSL = true, CipherSettings = new CipherSettings() } 
                },
                {
                    ServerType.LIVEODDS_BETPAL_TEST, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "betpaltest.feeds.example", Port = 3002, UseSSL = true, CipherSettings = new CipherSettings() } 
                },
                {
                    ServerType.LIVEODDS_LIVEPLEX, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "liveplex.feeds.example", Port = 1961, UseSSL = true, CipherSettings = new CipherSettings() }
                },
                {
                    ServerType.LIVEODDS_SOCCERROULETTE, 
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "roulette.feeds.example", Port = 1981, UseSSL = true, CipherSettings = new CipherSettings() } 
                },
                {
                    ServerType.LIVEODDS_SOCCERROULETTE_TEST,
                    new ConnectionData { ServerAliveMsgTimeout = TimeSpan.FromSeconds(15), Hostname = "roulette.feeds.example", Port = 1983, UseSSL = true, CipherSettings = new CipherSettings() } 
                },
                {
                    ServerType.ODDS_CREATOR,
                    null
                }
            };

        /// <summary>
        /// Logger table; unlike the other two it has a key for all 25 ServerType values, LCOO
        /// included, and no value is null. Production and test variants share one LoggingFeedName,
        /// and the four plain Live Odds types all log as "LiveOdds", so a logged name does not tell
        /// which server type was picked. For virtual sports the name is the three-letter code
        /// inside the enum name, for example LIVEODDS_VTO_TEST gives "VTO". Only the two LIVESCOUT
        /// entries in the connection table set ClientAliveMsgTimeout, 20 seconds, with a shorter
        /// 8-second server-alive timeout.
        /// </summary>
        readonly private static IDictionary<ServerType, ILoggerData> g_logger_data =
            new Dictionary<ServerType, ILoggerData>
            {
                {
                    ServerType.LIVEODDS_VFC,
                    new LoggerData { LoggingFeedName = "VFC" }
                },
                {
                    ServerType.LIVEODDS_VFC_TEST,
                    new LoggerData { LoggingFeedName = "VFC" }
                },
                {
                    ServerType.LIVEODDS_VBL,
                    new LoggerData { LoggingFeedName = "VBL" }
                },
                {
                    ServerType.LIVEODDS_VBL_TEST,
                    new LoggerData { LoggingFeedName = "VBL" }
                },
                {
                    ServerType.LIVEODDS_VHC,
                    new LoggerData { LoggingFeedName = "VHC" }
                },
                {
                    ServerType.LIVEODDS_VHC_TEST,
                    new LoggerData { LoggingFeedName = "VHC" }
                },
                {
                    ServerType.LIVEODDS_VDR,
                    new LoggerData { LoggingFeedName = "VDR" }
                },
                {
                    ServerType.LIVEODDS_VDR_TEST,
                    new LoggerData { LoggingFeedName = "VDR" }
                },
                {
                    ServerType.LIVEODDS_VTO,
                    new LoggerData { LoggingFeedName = "VTO" }
                },
                {
                    ServerType.LIVEODDS_VTO_TEST,
                    new LoggerData { LoggingFeedName = "VTO" }
                },
                {
                    ServerType.LIVEODDS_VFL,
                    new LoggerData { LoggingFeedName = "VFL" }
                },
                {
                    ServerType.LIVEODDS_VFL_TEST,
                    new LoggerData { LoggingFeedName = "VFL" }
                },
                {
                    ServerType.LIVEODDS, 
                    new LoggerData { LoggingFeedName = "LiveOdds"}
                },
                {
                    ServerType.LIVEODDS_UNSECURE, 
                    new LoggerData { LoggingFeedName = "LiveOdds" }
                },
                {
                    ServerType.LIVEODDS_TEST, 
                    new LoggerData { LoggingFeedName = "LiveOdds" }
                },
                {
                    ServerType.LIVEODDS_TEST_UNSECURE, 
                    new LoggerData { LoggingFeedName = "LiveOdds" }
                },
                {
                    ServerType.LIVESCOUT, 
                    new LoggerData { LoggingFeedName = "LiveScout" }
                },
                {
                    ServerType.LIVESCOUT_TEST, 
                    new LoggerData { LoggingFeedName = "LiveScout" }
                },
                {
                    ServerType.LIVEODDS_BETPAL, 
                    new LoggerData { LoggingFeedName = "BetPal" }
                },
                {
                    ServerType.LIVEODDS_BETPAL_TEST, 
                    new LoggerData { LoggingFeedName = "BetPal" } 
                },
                {
                    ServerType.LIVEODDS_LIVEPLEX, 
                    new LoggerData { LoggingFeedName = "LivePlex" }
                },
                {
                    ServerType.LIVEODDS_SOCCERROULETTE, 
                    new LoggerData { LoggingFeedName = "SoccerRoulette" }
                },
                {
                    ServerType.LIVEODDS_SOCCERROULETTE_TEST,
                    new LoggerData { LoggingFeedName = "SoccerRoulette" }
                },
                {
                    ServerType.ODDS_CREATOR,
                    new LoggerData { LoggingFeedName = "OddsCreator" }
                },
                {
                    ServerType.LCOO,
                    new LoggerData { LoggingFeedName = "LCoO" }
                }
            };

        /// <summary>
        /// Protocol table, with the same keys as the connection table: no LCOO key and a null value
        /// for ODDS_CREATOR. Each entry calls new for its own gates, and the table is built once
        /// during type initialization and kept in a static field. Entries whose gate names match,
        /// such as the four "LO_" entries or the "LOBP_" entries of the BetPal, LivePlex and
        /// SoccerRoulette types, therefore still hold separate objects. RequestLimiter takes either
        /// an AndRateGate or a single RateGate, as the LIVESCOUT entries show. The last constructor
        /// argument is 1 in every gate here.
        /// </summary>
        readonly private static IDictionary<ServerType, IProtocolData> g_protocol_data =
            new Dictionary<ServerType, IProtocolData>
            {
                {
                    ServerType.LIVEODDS_VFC, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VFL_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VFC_" + REQ_LIM, 
                            new RateGate("VFC_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VFC_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VFC_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VFC_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VFC_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VFC_" + REQ_LIM, 
                            new RateGate("VFC_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VFC_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VFC_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VBL, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VBL_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VBL_" + REQ_LIM, 
                            new RateGate("VBL_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VBL_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VBL_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VBL_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VBL_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VBL_" + REQ_LIM, 
                            new RateGate("VBL_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VBL_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VBL_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VHC, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VHC_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VHC_" + REQ_LIM, 
                            new RateGate("VHC_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VHC_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VHC_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VHC_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VHC_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VHC_" + REQ_LIM, 
                            new RateGate("VHC_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VHC_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VHC_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VTO, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VTO_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VTO_" + REQ_LIM, 
                            new RateGate("VTO_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VTO_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VTO_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VTO_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VTO_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VTO_" + REQ_LIM, 
                            new RateGate("VTO_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VTO_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VTO_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    } 
                },
                {
                    ServerType.LIVEODDS_VDR, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VDR_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VDR_" + REQ_LIM, 
                            new RateGate("VDR_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VDR_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VDR_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_VDR_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VDR_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VDR_" + REQ_LIM, 
                            new RateGate("VDR_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VDR_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VDR_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1)
                    }
                },  {
                    ServerType.LIVEODDS_VFL,
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VFL_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VFL_" + REQ_LIM, 
                            new RateGate("VFL_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VFL_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VFL_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },  {
                    ServerType.LIVEODDS_VFL_TEST,
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("VFL_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("VFL_" + REQ_LIM, 
                            new RateGate("VFL_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("VFL_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("VFL_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LO_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LO_" + REQ_LIM, 
                            new RateGate("LO_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LO_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1),
                            new RateGate("LO_" + REQ_LIM_3, 9000, TimeSpan.FromDays(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LO_" + MATCH_REQ_LIM, 800, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_UNSECURE, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LO_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LO_" + REQ_LIM, 
                            new RateGate("LO_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LO_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1),
                            new RateGate("LO_" + REQ_LIM_3, 9000, TimeSpan.FromDays(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LO_" + MATCH_REQ_LIM, 800, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LO_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LO_" + REQ_LIM, 
                            new RateGate("LO_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LO_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1),
                            new RateGate("LO_" + REQ_LIM_3, 9000, TimeSpan.FromDays(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LO_" + MATCH_REQ_LIM, 800, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_TEST_UNSECURE, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LO_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LO_" + REQ_LIM, 
                            new RateGate("LO_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LO_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LO_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVESCOUT, 
                    new ProtocolData
                    {
                        RequestLimiter = new RateGate("LS_" + REQ_LIM, 450, TimeSpan.FromMinutes(2), 1),
                        EventRequestLimiter = null,
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVESCOUT_TEST, 
                    new ProtocolData
                    {
                        RequestLimiter = new RateGate("LS_" + REQ_LIM, 450, TimeSpan.FromMinutes(2), 1),
                        EventRequestLimiter = null,
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_BETPAL, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LOBP_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LOBP_" + REQ_LIM, 
                            new RateGate("LOBP_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LOBP_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1),
                            new RateGate("LOBP_" + REQ_LIM_3, 9000, TimeSpan.FromDays(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LOBP_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_BETPAL_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LOBP_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LOBP_" + REQ_LIM, 
                            new RateGate("LOBP_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LOBP_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1),
                            new RateGate("LOBP_" + REQ_LIM_3, 9000, TimeSpan.FromDays(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LOBP_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_LIVEPLEX, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LOBP_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LOBP_" + REQ_LIM, 
                            new RateGate("LOBP_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LOBP_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1),
                            new RateGate("LOBP_" + REQ_LIM_3, 9000, TimeSpan.FromDays(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LOBP_" + MATCH_REQ_LIM, 800, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_SOCCERROULETTE, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LOBP_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LOBP_" + REQ_LIM, 
                            new RateGate("LOBP_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LOBP_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LOBP_" + MATCH_REQ_LIM, 800, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.LIVEODDS_SOCCERROULETTE_TEST, 
                    new ProtocolData
                    {
                        LoginLimiter = new RateGate("LOBP_" + LOGIN_LIM, 90, TimeSpan.FromMinutes(10), 1),
                        RequestLimiter = new AndRateGate("LOBP_" + REQ_LIM, 
                            new RateGate("LOBP_" + REQ_LIM_1, 450, TimeSpan.FromMinutes(5), 1), 
                            new RateGate("LOBP_" + REQ_LIM_2, 1800, TimeSpan.FromHours(1), 1)
                        ),
                        EventRequestLimiter = new RateGate("LOBP_" + MATCH_REQ_LIM, 200, TimeSpan.FromMinutes(5), 1),
                        SendClientVersionInLogin = true
                    }
                },
                {
                    ServerType.ODDS_CREATOR,
                    null
                }
        };

        /// <summary>
        /// Public access to connection settings, built from g_connection_data. It has to stay below
        /// that field: static initializers run in textual order, and a static field read before its
        /// own initializer has run is still null, so moving this line up would hand null to the
        /// CloningDictionary constructor. The field is readonly, which fixes the reference only; it
        /// says nothing about whether the dictionary behind it accepts writes. Callers see it only
        /// through the IDictionary interface.
        /// </summary>
        public static readonly IDictionary<ServerType, IConnectionData> ConnectionData = new CloningDictionary<ServerType, IConnectionData>(g_connection_data);

        /// <summary>
        /// Public access to logging names, built from g_logger_data under the same ordering rule as
        /// the field above; its underlying table is the only one of the three with a key for LCOO.
        /// </summary>
        public static readonly IDictionary<ServerType, ILoggerData> LoggerData = new CloningDictionary<ServerType, ILoggerData>(g_logger_data);

        /// <summary>
        /// Public access to protocol settings, built from g_protocol_data under the same ordering
        /// rule. Its underlying table yields null for ODDS_CREATOR and has no key for LCOO. For the
        /// two LIVESCOUT types it leaves LoginLimiter unset and sets EventRequestLimiter to null,
        /// so code that reads these limiters has to allow for that.
        /// </summary>
        public static readonly IDictionary<ServerType, IProtocolData> ProtocolData = new CloningDictionary<ServerType, IProtocolData>(g_protocol_data);
    }
}
