/*
 * Throttles receiving from queue limits. When a queue reports its HIGH limit, RX is disabled on
 * every registered connection provider, and any other limit type enables it again.
 */
namespace Renlavan.SDK.Services.Sdk
{
    using System.Collections.Generic;
    using Common;
    using Common.Interfaces;

    public class QueueSupervisor
    {
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(QueueSupervisor));

        /// <summary>
        /// Null until RegisterConnectionProviders runs. The caller's list reference is kept, so
        /// later changes to that list affect which providers are toggled.
        /// </summary>
        private IList<IConnectionProvider> m_conn_providers;

        public void LimitReachedHandler(object sender, QueueLimitEventArgs event_args)
        {
            // Limit events that arrive before registration are ignored.
            if (m_conn_providers == null)
            {
                return;
            }

            if (event_args.Type == QueueLimitType.HIGH)
            {
                g_log.WarnFormat("Disabling RX with all registered connection providers - {0}, {1}", event_args.QueueName, event_args.Type);
                foreach (var conn_provider in m_conn_providers)
                {
                    conn_provider.RxEnabled.Reset();
                }
            }
            else
            {
                // Any limit type other than HIGH is treated as the signal to resume, and Set is
                // called on each provider's RxEnabled.
                g_log.WarnFormat("Enabling RX with all registered connection providers - {0}, {1}", event_args.QueueName, event_args.Type);
                foreach (var conn_provider in m_conn_providers)
                {
                    conn_provider.RxEnabled.Set();
                }
            }

        }

        public void RegisterConnectionProviders(IList<IConnectionProvider> conn_providers)
        {
            m_conn_providers = conn_providers;
        }
    }
}
