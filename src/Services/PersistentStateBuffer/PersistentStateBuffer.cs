/*
 * Keeps an in-memory dictionary of persistent state items in front of a client-supplied store, and
 * loads the store into it at construction. Writes go only to the dictionary. A flush timer, or
 * Flush, later pushes entries whose IsDirty flag is set to the store in batches, and after each
 * batch reads one random item back to check it. An expire timer drops entries older than the
 * configured MaxAge from both the dictionary and the store. Any store exception is logged and sets
 * TestStatus false, and the public methods and both timer threads share the dictionary under
 * m_lock.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using System.Linq;

namespace Renlavan.SDK.Services.PersistentStateBuffer
{
    public class PersistentStateBuffer : IPersistentStateBuffer, IStartable
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof (PersistentStateBuffer));
        /// <summary>
        /// Shared by all instances; PerformTest uses it to pick which item of a batch is read back
        /// from the store.
        /// </summary>
        protected static System.Random g_random = new Random();
        protected ISdkLogger m_sdk_logger;
        /// <summary>
        /// Guards m_cache against concurrent use by callers, the flush timer thread and the expire
        /// timer thread.
        /// </summary>
        private readonly object m_lock = new object();
        private IDictionary<PersistentStateItemKey, PersistentStateItem> m_cache;
        private IClientPersistentState m_client_state;
        private ISdkConfiguration m_config;
        private Timer m_expire_timer;
        private Timer m_flush_timer;
        /// <summary>
        /// Volatile so that Start sees a value written by Stop on another thread; it makes a second
        /// Start a no-op.
        /// </summary>
        private volatile bool m_is_started;
        /// <summary>
        /// Starts true and turns false on any store exception or failed readback check; only a
        /// readback that passes every check sets it true again.
        /// </summary>
        private bool m_test_status;

        public PersistentStateBuffer(IClientPersistentState state, ISdkConfiguration config, ISdkLogger sdk_logger)
        {
            if (state == null)
                throw new ArgumentNullException("state");
            if (config == null)
                throw new ArgumentNullException("config");
            if (sdk_logger == null)
                throw new ArgumentNullException("sdk_logger");
            m_config = config;
            m_sdk_logger = sdk_logger;
            m_client_state = state;
            m_cache = new Dictionary<PersistentStateItemKey, PersistentStateItem>(128);
            m_test_status = true;
            m_is_started = false;
            // When the store's runtime type is named DummyPersistentState, no timers are created
            // and nothing is loaded, so Start and Stop have no timers to run and the dictionary
            // starts empty.
            if (!m_client_state.GetType().Name.Equals("DummyPersistentState"))
            {
                m_expire_timer = new Timer();
                m_expire_timer.AutoReset = true;
                // Both intervals are read from configuration once, here; the timers keep these
                // values for the life of the instance.
                m_expire_timer.Interval = m_config.PersistentState.ExpireInterval.TotalMilliseconds;
                m_expire_timer.Elapsed += ExpireTimerHandler;
                m_flush_timer = new Timer();
                m_flush_timer.AutoReset = true;
                m_flush_timer.Interval = m_config.PersistentState.FlushInterval.TotalMilliseconds;
                m_flush_timer.Elapsed += FlushTimerHandler;
                // Runs after the timers are set up but before Start, so the dictionary is filled
                // before any flush or expiry can touch it.
                InitBuffer();
            }
        }

        #region IPersistentStateBuffer Members

        public bool TestStatus
        {
            get { return m_test_status; }
            // The event fires only on an actual change and before the field is updated, so a
            // handler that reads TestStatus still sees the old value.
            internal set
            {
                if (value != m_test_status && OnPersistentStateStatusChanged != null)
                    OnPersistentStateStatusChanged(value);
                m_test_status = value;
            }
        }

        public virtual void Clear()
	    {
		    lock ( m_lock)
		    {
			    // The dictionary is emptied first, so it is cleared even if the store's Clear
			    // throws.
			    m_cache.Clear();
                try
                {
                    m_client_state.Clear();
                }
                catch (Exception e)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, "Client exception caught during State.Clear operation", e);
                    g_log.Error("Client exception caught during State.Clear operation", e);
                    TestStatus = false;
                }
		    }
	    }

	    public void Flush( )
	    {
		    // Runs a flush synchronously on the calling thread; it takes m_lock, so it cannot
		    // overlap a timer-driven flush.
		    FlushTimerHandler(null, null);
	    }

        public IEnumerable<PersistentStateItem> GetAllProviderItems(ProtocolProviderType provider_type)
        {
            lock (m_lock)
            {
                // The lock is held across each yield until enumeration finishes or the enumerator
                // is disposed, so other buffer operations wait while the caller walks the results.
                foreach (KeyValuePair<PersistentStateItemKey, PersistentStateItem> cache_item in m_cache)
                {
                    if (cache_item.Key.ProviderType == provider_type)
                        yield return cache_item.Value;
                }
            }
        }

        public virtual PersistentStateItem Read(PersistentStateItemKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            lock (m_lock)
            {
                // Returns the cached object itself, or null when the key is absent; the store is
                // not consulted here.
                return m_cache.ContainsKey(key) ? m_cache[key] : null;
            }
        }

        public virtual void Remove(PersistentStateItemKey key)
        {
            lock (m_lock)
            {
                // As in Clear, the cached entry goes first, so a store failure leaves the entry
                // gone from the dictionary but possibly still in the store.
                m_cache.Remove(key);
                try
                {
                    m_client_state.Remove(key.ToClientKey());
                }
                catch (Exception e)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, "Client exception caught during State.Remove operation", e);
                    g_log.Error("Client exception caught during State.Remove operation", e);
                    TestStatus = false;
                }
            }
        }

        public void Start()
        {
            // A second Start while running returns without touching the timers.
            if (m_is_started)
                return;
            g_log.Info("Starting PersistentStateBuffer");
            if (m_expire_timer != null)
                m_expire_timer.Start();
            if (m_flush_timer != null)
                m_flush_timer.Start();
            m_is_started = true;
        }

        public void Stop()
        {
            g_log.Info("Stopping PersistentStateBuffer");
            // Stop has no started check and may be called repeatedly; the Enabled tests keep it
            // from stopping a timer that is not running.
            if (m_expire_timer != null)
                if (m_expire_timer.Enabled)
                    m_expire_timer.Stop();
            if (m_flush_timer != null)
                if (m_flush_timer.Enabled)
                    m_flush_timer.Stop();
            m_is_started = false;
        }

        public virtual void Write(PersistentStateItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (item.Key == null)
                throw new ArgumentNullException("PersistentStateItem.Key");
            g_log.DebugFormat("BufWrite: {0}", item);
            // Touch runs outside the lock, before the item replaces any earlier entry with the
            // same key; the store sees the item only at a later flush.
            item.Touch();
            lock (m_lock)
            {
                m_cache[item.Key] = item;
            }
        }

        #endregion

        public event PersistentStateDelegates.PersistentStateStatusChangedDelegate OnPersistentStateStatusChanged;

        private void ExpireTimerHandler(object sender, ElapsedEventArgs e)
        {
            try
            {
                DateTime current_time = DateTime.UtcNow;
                // The cutoff is now minus MaxAge: with a MaxAge of 24 hours, anything last updated
                // more than 24 hours ago is removed. The dictionary is pruned first, so it stays
                // pruned even if the store's RemoveOld throws.
                InternalRemove(current_time - m_config.PersistentState.MaxAge);
                try
                {
                    m_client_state.RemoveOld(current_time - m_config.PersistentState.MaxAge);
                }
                catch (Exception ex)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, "Client exception caught during State.RemoveOld operation", ex);
                    g_log.Error("Client exception caught during State.RemoveOld operation", ex);
                    TestStatus = false;
                }
            }
            catch (Exception ex)
            {
                // Catches anything else, so an error in this timer callback is only logged.
                g_log.Error("Unhandled exception caught in PersistenStateBuffer.ExpireTimerHandler", ex);
            }
        }

        private void FlushTimerHandler(object sender, ElapsedEventArgs e)
        {
            try
            {
                // One list is reused for every batch and cleared after each full batch is written.
                IList<ClientPersistentStateItem> client_items = new List<ClientPersistentStateItem>();
                lock (m_lock)
                {
                    foreach (var cache_item in m_cache)
                    {
                        if (cache_item.Value.IsDirty)
                        {
                            client_items.Add(cache_item.Value.ToClientItem());
                            // The flag is cleared before the write; the entries of a batch whose
                            // write fails are marked dirty again, so the next flush retries them.
                            cache_item.Value.IsDirty = false;
                        }
                        // Checked on every entry: with MaxFlushBatchSize 100 and 250 dirty
                        // entries, this writes 100 and then 100 during the loop, and the remaining
                        // 50 are written after it.
                        if (client_items.Count >= m_config.PersistentState.MaxFlushBatchSize)
                        {
                            try
                            {
                                m_client_state.Write(client_items);
                            }
                            catch (Exception ex)
                            {
                                m_sdk_logger.LogClientInteraction(
                                    log4net.Core.Level.Error,
                                    "Client exception caught during State.Write operation", ex);
                                g_log.Error("Client exception caught during State.Write operation", ex);
                                TestStatus = false;
                                MarkDirty(client_items);
                            }
                            // The readback runs whether or not the write threw, and it uses the
                            // batch before the list is cleared.
                            PerformTest(client_items);
                            client_items.Clear();
                        }
                    }
                    // Writes the final partial batch, with the same failure handling and readback
                    // as a full batch.
                    if (client_items.Count > 0)
                    {
                        try
                        {
                            m_client_state.Write(client_items);
                        }
                        catch (Exception ex)
                        {
                            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error,
                                                              "Client exception caught during State.Write operation", ex);
                            g_log.Error("Client exception caught during State.Write operation", ex);
                            TestStatus = false;
                            MarkDirty(client_items);
                        }
                        PerformTest(client_items);
                    }
                }
            }
            catch (Exception ex)
            {
                g_log.Error("Unhandled exception caught in PersistenStateBuffer.FlushTimerHandler", ex);
            }
        }

        /// <summary>
        /// Marks the cached entries of a batch whose write failed dirty again, so the next flush retries
        /// them; called with m_lock held
        /// </summary>
        private void MarkDirty(IEnumerable<ClientPersistentStateItem> client_items)
        {
            foreach (var client_item in client_items)
            {
                m_cache[PersistentStateItemKey.FromClientKey(client_item.Key)].IsDirty = true;
            }
        }

        private void InitBuffer()
        {
            lock (m_lock)
            {
                try
                {
                    // Each store item is turned back into a buffer key and item. If ReadAll throws
                    // partway, the items added before the exception stay in the dictionary.
                    foreach (ClientPersistentStateItem client_item in m_client_state.ReadAll())
                        m_cache[PersistentStateItemKey.FromClientKey(client_item.Key)] = PersistentStateItem.FromClientItem(client_item);
                }
                catch (Exception e)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error,
                                                      "Client exception caught during State.GetCompleteState operation", e);
                    g_log.Error("Client exception caught during State.GetCompleteState operation", e);
                    TestStatus = false;
                }
                g_log.InfoFormat("Persistent state buffer initialized with {0} items", m_cache.Count);
            }
        }

        private void InternalRemove(DateTime max_age)
        {
            // Keys are collected first and removed afterwards, because a Dictionary cannot be
            // modified while it is being enumerated.
            List<PersistentStateItemKey> removal_list = new List<PersistentStateItemKey>();
            lock (m_lock)
            {
                foreach (KeyValuePair<PersistentStateItemKey, PersistentStateItem> cached_item in m_cache)
                {
                    // Only items strictly older than the cutoff are removed; an item stamped
                    // exactly at the cutoff stays.
                    if (cached_item.Value.ItemLastUpdated < max_age)
                        removal_list.Add(cached_item.Key);
                }
                foreach (PersistentStateItemKey key in removal_list)
                    m_cache.Remove(key);
                if (removal_list.Count > 0)
                    g_log.DebugFormat("Internally removed {0} persistent state items", removal_list.Count);
            }
        }

        private void PerformTest(IList<ClientPersistentStateItem> test_list)
        {
            // An empty or null batch leaves TestStatus unchanged.
            if (test_list == null || test_list.Count <= 0)
                return;
            // NextDouble is in [0, 1), so the index is always below Count: for 5 items, 0.73 gives
            // 3.65, which is cast to index 3.
            ClientPersistentStateItem buffer_item = test_list[(int) (g_random.NextDouble()*test_list.Count)];
            ClientPersistentStateItem store_item;
            try
            {
                store_item = m_client_state.Read(buffer_item.Key);
            }
            catch (Exception e)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error,
                                                  "Client exception caught during State.Read operation", e);
                g_log.Error("Client exception caught during State.Read operation", e);
                TestStatus = false;
                return;
            }
            // Each failed check raises an alert, sets TestStatus false and returns, so the later
            // checks are skipped.
            if (store_item == null)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Error,
                                      string.Format("Persistent state store returned null client item for key {0}", buffer_item.Key), 
                                      null);
                TestStatus = false;
                return;
            }
            if (store_item.Key != buffer_item.Key)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Error,
                                      string.Format("Persistent state store inconsistency detected: buffer key {0}, client key {1}", buffer_item.Key, store_item.Key), 
                                      null);
                TestStatus = false;
                return;
            }
            // The alert text includes each timestamp's DateTimeKind next to its value.
            if (store_item.ItemLastUpdated != buffer_item.ItemLastUpdated)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Error,
                                      string.Format("Persistent state store inconsistency detected: buffer TS {0} {1}, client TS {2} {3}", 
                                            buffer_item.ItemLastUpdated, buffer_item.ItemLastUpdated.Kind, store_item.ItemLastUpdated, store_item.ItemLastUpdated.Kind),
                                      null);
                TestStatus = false;
                return;
            }
            // The value arrays are compared only when the buffer item has a non-null Value, so a
            // null buffer value passes this check.
            if (buffer_item.Value != null && !buffer_item.Value.SequenceEqual(store_item.Value))
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Error, "Persistent state store inconsistency detected: arrays not equal", null);
                TestStatus = false;
                return;
            }
            // Reached only when every check passed.
            TestStatus = true;
        }
    }
}
