/*
 * Keeps persistent state items in an in-memory dictionary only, behind the same interface as the
 * store-backed buffer but with no store, no timers and no status checks. Every method locks on the
 * dictionary itself. TestStatus always reports true, Start and Stop do nothing, and nothing
 * written here outlives the instance.
 */
using System;
using System.Collections.Generic;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.Services.PersistentStateBuffer
{
    public class SafePersistentStateBuffer : IPersistentStateBuffer, IStartable
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof (SafePersistentStateBuffer));
        private readonly object m_lock = new object();
        private IDictionary<PersistentStateItemKey, PersistentStateItem> m_cache;

        public SafePersistentStateBuffer()
        {
            m_cache = new Dictionary<PersistentStateItemKey, PersistentStateItem>();
        }

        #region IPersistentStateBuffer Members
        public event PersistentStateDelegates.PersistentStateStatusChangedDelegate OnPersistentStateStatusChanged;

        public bool TestStatus
        {
            // Always true; this class never raises the status-changed event.
            get { return true; }
        }

        public void Clear()
	    {
		    lock(m_cache)
		    {
			    m_cache.Clear();
		    }
	    }

        public IEnumerable<PersistentStateItem> GetAllProviderItems(ProtocolProviderType provider_type)
        {
            // As in the store-backed buffer, the lock stays held across each yield until
            // enumeration ends or the enumerator is disposed.
            lock (m_cache)
            {
                foreach (KeyValuePair<PersistentStateItemKey, PersistentStateItem> cache_item in m_cache)
                {
                    if (cache_item.Key.ProviderType == provider_type)
                        yield return cache_item.Value;
                }
            }
        }

        public PersistentStateItem Read(PersistentStateItemKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            lock(m_cache)
            {
                // Returns the stored object itself, or null when the key is absent.
                return m_cache.ContainsKey(key) ? m_cache[key] : null;
            }
        }

        public void Remove(PersistentStateItemKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            lock(m_cache)
            {
                m_cache.Remove(key);
            }
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Write(PersistentStateItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (item.Key == null)
                throw new ArgumentNullException("PersistentStateItem.Key");
            lock(m_cache)
            {
                // Replaces any item already stored under the same key.
                m_cache[item.Key] = item;
            }
        }
        #endregion
    }
}
