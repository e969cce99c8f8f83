using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Timers;
using log4net.Core;
using Newtonsoft.Json;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Timer = System.Timers.Timer;

namespace Renlavan.SDK.Services.SdkConfigurationManipulation
{
    /// <summary>
    /// Used to requets the SDK configuration from remote server
    /// </summary>
    public class HttpRequester
    {
        #region Constants

        /// <summary>
        /// Used write to http request method
        /// </summary>
        public const string HTTP_METHOD = "GET";

        /// <summary>
        /// Used when creating the url for http GET calls when <see cref="ConstructUrl"/>
        /// </summary>
        public const string ID_PARAM = "id=";
        /// <summary>
        /// Pattern for identifying where to put the value in the url
        /// </summary>
        public const string ID_PATTERN = "{ID}";
        /// <summary>
        /// The SDK run namespace
        /// </summary>
        public const string NAMESPACE = "Renlavan.SDK";
        /// <summary>
        /// Used when creating the url for http GET calls when <see cref="ConstructUrl"/>
        /// </summary>
        public const string NS_PARAM = "ns=";
        /// <summary>
        /// Pattern for identifying where to put the value in the url
        /// </summary>
        public const string NS_PATTERN = "{NS}";
        /// <summary>
        /// Used when creating the url for http GET calls when <see cref="ConstructUrl"/>
        /// </summary>
        public const string VER_PARAM = "ver=";
        /// <summary>
        /// Pattern for identifying where to put the value in the url
        /// </summary>
        public const string VER_PATTERN = "{VER}";
        #endregion
        #region Private Members

        /// <summary>
        /// Variable containing the sdk configuration
        /// </summary>
        private readonly ISdkConfiguration m_config;

        /// <summary>
        /// A lock for use durin getting new configuration from server
        /// </summary>
        private readonly Mutex m_mutex;

        /// <summary>
        /// Used to write logs
        /// </summary>
        private readonly ISdkLogger m_sdk_logger;

        /// <summary>
        /// Variable keeping reference to the <see cref="DynamicSettings"/> instance
        /// </summary>
        private readonly DynamicSettings m_settings;

        /// <summary>
        /// Variable keeping reference to the timer
        /// The timer is used when fetching from server
        /// </summary>
        private Timer m_timer;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequester"/> class.
        /// </summary>
        /// <param name="sdk_logger">Used to write logs</param>
        /// <param name="config">The sdk configurations</param>
        /// <param name="override_file_changes">Should changes to the settings be overridden if any changes are fetched from server</param>
        public HttpRequester(ISdkLogger sdk_logger, ISdkConfiguration config, bool override_file_changes)
        {
            m_config = config;
            m_settings = new DynamicSettings(sdk_logger, config, override_file_changes);
            m_sdk_logger = sdk_logger;
            m_mutex = new Mutex();
        }

        /// <summary>
        /// This Random is shared and not locked. It is used only from Start and from the timer
        /// handler.
        /// </summary>
        private static readonly Random g_random = new Random();

        /// <summary>
        /// Obtains new fetch interval based on max, min and current time
        /// </summary>
        /// <param name="min_ts"></param>
        /// <param name="max_ts"></param>
        /// <returns></returns>
        private static TimeSpan GetFetchInterval(TimeSpan min_ts, TimeSpan max_ts)
        {
            long min_ticks = min_ts.Ticks;
            long max_ticks = max_ts.Ticks;

            // If the range is inverted, the minimum is used as the interval instead of throwing.
            if (min_ticks > max_ticks)
            {
                g_log.Error("MinFetchInterval should be lower or equal to MaxFetchInterval");
                return min_ts;
            }

            // Example: with min 10 min and max 30 min and NextDouble 0.25, the wait is 15 min.
            // NextDouble is below 1, so the result stays below the maximum unless min equals max.
            var new_ticks =
                (long)Math.Round((max_ticks - min_ticks) * g_random.NextDouble() + min_ticks);

            return TimeSpan.FromTicks(new_ticks);
        }

        /// <summary>
        /// Gets the SDK's configured bookmaker id
        /// </summary>
        public int BookmakerId
        {
            get
            {
                // A BookmakerId set under Dynamic takes precedence over the Common one.
                if (!m_config.Dynamic.BookmakerId.HasValue)
                    return m_config.Common.BookmakerId;
                return m_config.Dynamic.BookmakerId.Value;
            }
        }

        /// <summary>
        /// Used to initiate getting config from server
        /// </summary>
        public void GetNewConfig()
        {
            try
            {
                // This blocks until any timer-driven fetch finishes, so two fetches never apply
                // settings at the same time.
                m_mutex.WaitOne();
                GetConfigInternal();
            }
            finally
            {
                m_mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Starts the configuration fetcher so for getting configuration at regular intervals
        /// </summary>
        public virtual void Start()
        {
            // A MinFetchInterval of zero or less disables periodic fetching. Calling Start twice
            // is a no-op while the timer exists.
            if (m_timer == null && m_config.Dynamic.MinFetchInterval > TimeSpan.Zero)
            {
                m_timer = new Timer();
                // With AutoReset off the timer fires once, and TimerElapsed re-arms it with a new
                // random interval, so a slow fetch never overlaps the next tick.
                m_timer.AutoReset = false;
                TimeSpan interval = GetFetchInterval(m_config.Dynamic.MinFetchInterval, m_config.Dynamic.MaxFetchInterval);
                m_timer.Interval = interval.TotalMilliseconds;
                m_timer.Elapsed += TimerElapsed;
                m_sdk_logger.LogConfiguration(Level.Info, string.Format("Next configuration update will be in {0}", interval));
                m_timer.Start();
            }
        }

        /// <summary>
        /// Stops the configuration fetcher so it does not fetch configuration from server anymore
        /// </summary>
        public virtual void Stop()
        {
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer = null;
            }
        }

        /// <summary>
        /// Constructs the url to obtain the sdk configuration from
        /// </summary>
        /// <returns></returns>
        protected virtual string ConstructUrl()
        {
            var got_any_params = false;

            var url = new StringBuilder(m_config.Dynamic.HttpUrl);

            // Each parameter is either substituted into its placeholder or appended as a query
            // parameter. The '?' or '&' choice looks at the configured URL plus the parameters
            // already appended.
            if (m_config.Dynamic.HttpUrl.Contains(ID_PATTERN))
            {
                url.Replace(ID_PATTERN, Uri.EscapeDataString(BookmakerId.ToString()));
            }
            else
            {
                got_any_params = true;
                url.Append(m_config.Dynamic.HttpUrl.Contains('?') ? '&' : '?');
                url.Append(ID_PARAM);
                url.Append(Uri.EscapeDataString(BookmakerId.ToString()));
            }

            if (m_config.Dynamic.HttpUrl.Contains(NS_PATTERN))
            {
                url.Replace(NS_PATTERN, Uri.EscapeDataString(NAMESPACE));
            }
            else
            {
                url.Append(got_any_params || m_config.Dynamic.HttpUrl.Contains('?') ? '&' : '?');
                got_any_params = true;
                url.Append(NS_PARAM);
                url.Append(Uri.EscapeDataString(NAMESPACE));
            }

            if (m_config.Dynamic.HttpUrl.Contains(VER_PATTERN))
            {
                url.Replace(VER_PATTERN, Uri.EscapeDataString(CommonUtils.GetVersion(GetType())));
            }
            else
            {
                url.Append(got_any_params || m_config.Dynamic.HttpUrl.Contains('?') ? '&' : '?');
                url.Append(VER_PARAM);
                url.Append(Uri.EscapeDataString(CommonUtils.GetVersion(GetType())));
            }

            return url.ToString();
        }

        /// <summary>
        /// Does the actual configuration fetching from server
        /// </summary>
        protected virtual void GetConfigInternal()
        {
            // No request is made until the Dynamic section is initialized.
            if (!m_config.Dynamic.IsInitialized)
                return;

            RequestUrl(ConstructUrl(), (key, value) =>
                {
                    if (!m_settings.SetProperty(key, value))
                        m_sdk_logger.LogConfiguration(Level.Warn, string.Format("Could NOT change {0} to {1}", key, value));
                    else
                        m_sdk_logger.LogConfiguration(Level.Info, string.Format("Changed setting {0} to {1}", key, value));
                });
        }

        /// <summary>
        /// Requests a URL for dynamic <see cref="ConfigItem"/> and performs an action on it
        /// </summary>
        /// <param name="url">URL to request</param>
        /// <param name="setting_action">Action to perform on url</param>
        protected virtual void RequestUrl(string url, Action<string, string> setting_action)
        {
            m_sdk_logger.LogConfiguration(Level.Info, string.Format("Requesting URL {0}...", url));

            try
            {
                var http_request = (HttpWebRequest)WebRequest.Create(url);
                http_request.UserAgent = string.Format("BookmakerSDK-{0}", Uri.EscapeDataString(CommonUtils.GetVersion(GetType())));
                http_request.Method = HTTP_METHOD;
                http_request.ContentType = "application/json";
                http_request.ServerCertificateValidationCallback = ValidateServerCertificate;
                // The configured TimeSpan is rounded to whole milliseconds, for example 2.5 s
                // becomes 2500.
                http_request.Timeout = (int)Math.Round(m_config.Dynamic.HttpResponseTimeout.TotalMilliseconds);
                // HttpWebRequest throws on most non-success status codes, so those failures reach
                // the catch below rather than the status check.
                var http_response = (HttpWebResponse)http_request.GetResponse();
                if (http_response.StatusCode != HttpStatusCode.OK)
                    m_sdk_logger.LogConfiguration(Level.Warn, string.Format("HTTP status code was {0}", http_response.StatusCode));
                else
                {
                    using (var stream_reader = new StreamReader(http_response.GetResponseStream()))
                    {
                        var sdk_config = JsonConvert.DeserializeObject<ConfigItem[]>(stream_reader.ReadToEnd());
                        // Entries are applied one at a time, so a failed entry leaves the earlier
                        // ones applied.
                        foreach (var s in sdk_config)
                            setting_action(s.Key, s.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogConfiguration(Level.Info, string.Format("Could not obtain config settings from {0}", url), ex);
            }
        }

        /// <summary>
        /// SSL certificate validation callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="ssl_policy_errors"></param>
        /// <returns></returns>
        protected virtual bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors ssl_policy_errors)
        {
            if (ssl_policy_errors == SslPolicyErrors.None)
            {
                // An empty configured thumbprint skips pinning. Otherwise the server certificate
                // must match it, ignoring case, in addition to passing the normal chain checks.
                if (!string.IsNullOrEmpty(m_config.Dynamic.SSLThumbprint) && !string.Equals(m_config.Dynamic.SSLThumbprint, new X509Certificate2(certificate).Thumbprint, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_sdk_logger.LogAlert(Level.Warn, "Certificate thumbprint validation failed");
                    return false;
                }

                return true;
            }

            m_sdk_logger.LogAlert(Level.Warn, string.Format("Certificate error: {0}", ssl_policy_errors));
            return false;
        }

        /// <summary>
        /// The handler for the Timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // A zero timeout means the tick is skipped, not queued, while GetNewConfig holds
                // the mutex. In that case the timer is re-armed with its last interval.
                if (m_mutex.WaitOne(0))
                {
                    try
                    {
                        GetConfigInternal();
                    }
                    finally
                    {
                        // Re-arming happens in finally, so a failed fetch still schedules the next
                        // one. m_timer is null here if Stop ran during the fetch, and the
                        // resulting exception is caught below.
                        m_mutex.ReleaseMutex();
                        TimeSpan interval = GetFetchInterval(m_config.Dynamic.MinFetchInterval, m_config.Dynamic.MaxFetchInterval);
                        m_timer.Interval = interval.TotalMilliseconds;
                        m_timer.Start();
                        m_sdk_logger.LogConfiguration(Level.Info, string.Format("Next configuration update will be in {0}", interval));
                    }
                }
                else
                {
                    g_log.Warn("Timer elapsed while another thing is already running");
                    m_timer.Start();
                }
            }
            catch (Exception ex)
            {
                g_log.Error("Unhandled exception caught in HttpRequester.TimerElapsed", ex);
                m_sdk_logger.LogAlert(Level.Error, "Unhandled exception caught in HttpRequester.TimerElapsed", ex);
            }
        }

        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(HttpRequester));
    }
}
