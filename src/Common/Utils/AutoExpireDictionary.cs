/*
 * Keeps key/value pairs behind the standard dictionary interface and lets a background timer drop
 * each pair once it has been stored longer than a given age. Each key is wrapped in a TimedKey
 * stamped with its UTC insertion time, and every lookup scans the entries comparing the unwrapped
 * keys. All members and the timer callback lock on the inner dictionary, so timer cleanup and
 * callers never touch it at the same time. Writing a key replaces its wrapper and restarts its
 * age, while reads leave the age unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// Keys, Values and enumeration return copies taken under the lock, so they do not reflect
    /// later changes or expiry.
    /// </summary>
    public class AutoExpireDictionary<K, V> : IDictionary<K, V>
    {
        /// <summary>
        /// Keyed by TimedKey, which does not override Equals or GetHashCode, so two wrappers of the
        /// same key are different entries; that is why lookups compare OriginalKey in a loop
        /// instead of using the hash lookup.
        /// </summary>
        private readonly Dictionary<TimedKey, V> m_dictionary;
        private TimeSpan m_max_age;

        /// <summary>
        /// An entry is removed at the first tick after its age exceeds max_age, so it lives between
        /// max_age and about max_age plus check_interval: with max_age 10 s and check_interval 4 s,
        /// an entry added 1 s after construction is seen at 4 s (age 3) and at 8 s (age 7), and is
        /// removed at 12 s (age 11).
        /// </summary>
        public AutoExpireDictionary(TimeSpan max_age, TimeSpan check_interval)
        {
            m_max_age = max_age;
            m_dictionary = new Dictionary<TimedKey, V>();
            Timer cleanup_timer = new Timer
            {
                AutoReset = true,
                Interval = check_interval.TotalMilliseconds
            };
            // Elapsed fires on a thread-pool thread, which is why DeleteOldEntries and every
            // public member take the same lock.
            cleanup_timer.Elapsed += (sender, args) => DeleteOldEntries();
            cleanup_timer.Start();
        }

        public int Count
        {
            get
            {
                lock (m_dictionary)
                    return m_dictionary.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public V this[K key]
        {
            get
            {
                lock (m_dictionary)
                    foreach (KeyValuePair<TimedKey, V> entry in m_dictionary)
                        if (entry.Key.OriginalKey.Equals(key))
                            return entry.Value;
                // Reached when no stored key equals the given one, including a key already removed
                // by expiry.
                throw new KeyNotFoundException();
            }
            set
            {
                lock (m_dictionary)
                {
                    TimedKey actual_stored_key = null;
                    foreach (KeyValuePair<TimedKey, V> entry in m_dictionary)
                    {
                        if (entry.Key.OriginalKey.Equals(key))
                        {
                            actual_stored_key = entry.Key;
                            break;
                        }
                    }
                    // Removing the old wrapper first keeps each key stored once, and the new
                    // TimedKey carries the current time, so overwriting a key restarts its age.
                    if (actual_stored_key != null)
                    {
                        m_dictionary.Remove(actual_stored_key);
                    }
                    m_dictionary.Add(new TimedKey(key), value);
                }
            }
        }

        public ICollection<K> Keys
        {
            get
            {
                lock (m_dictionary)
                    return m_dictionary.Keys.Select(x => x.OriginalKey).ToList();
            }
        }

        public ICollection<V> Values
        {
            get
            {
                lock (m_dictionary)
                    return m_dictionary.Values.ToList();
            }
        }

        public void Add(KeyValuePair<K, V> item)
        {
            lock (m_dictionary)
            {
                // Removing by key makes this Add an overwrite too, so a key is never stored twice.
                Remove(item.Key);
                m_dictionary.Add(new TimedKey(item.Key), item.Value);
            }
        }

        public void Add(K key, V value)
        {
            lock (m_dictionary)
            {
                // Remove takes the same lock again from inside this one, which the lock statement
                // allows on the same thread.
                Remove(key);
                m_dictionary.Add(new TimedKey(key), value);
            }
        }

        public void Clear()
        {
            lock (m_dictionary)
                m_dictionary.Clear();
        }

        public bool Contains(KeyValuePair<K, V> item)
        {
            lock (m_dictionary)
                return m_dictionary.Any(x => x.Key.OriginalKey.Equals(item.Key) && x.Value.Equals(item.Value));
        }

        public bool ContainsKey(K key)
        {
            lock (m_dictionary)
                return m_dictionary.Any(x => x.Key.OriginalKey.Equals(key));
        }

        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
        {
            lock (m_dictionary)
                foreach (KeyValuePair<TimedKey, V> entry in m_dictionary)
                {
                    array[arrayIndex++] = new KeyValuePair<K, V>(entry.Key.OriginalKey, entry.Value);
                }
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            lock (m_dictionary)
                return new TimedKeyEnumerator(m_dictionary.ToList().GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Removes only when both the key and the value match; the loop runs over a copy so the
        /// removal inside it does not break the enumeration.
        /// </summary>
        public bool Remove(KeyValuePair<K, V> item)
        {
            lock (m_dictionary)
                foreach (KeyValuePair<TimedKey, V> entry in m_dictionary.ToList())
                    if (entry.Key.OriginalKey.Equals(item.Key))
                    {
                        if (entry.Value.Equals(item.Value))
                        {
                            m_dictionary.Remove(entry.Key);
                            return true;
                        }
                    }
            return false;
        }

        public bool Remove(K key)
        {
            lock (m_dictionary)
                foreach (KeyValuePair<TimedKey, V> entry in m_dictionary.ToList())
                    if (entry.Key.OriginalKey.Equals(key))
                    {
                        m_dictionary.Remove(entry.Key);
                        return true;
                    }
            return false;
        }

        public bool TryGetValue(K key, out V value)
        {
            lock (m_dictionary)
                foreach (KeyValuePair<TimedKey, V> entry in m_dictionary)
                    if (entry.Key.OriginalKey.Equals(key))
                    {
                        value = entry.Value;
                        return true;
                    }
            value = default(V);
            return false;
        }

        private void DeleteOldEntries()
        {
            lock (m_dictionary)
            {
                DateTime now = DateTime.UtcNow;
                // All ages are measured against one timestamp, and the key list is copied because
                // entries are removed while looping.
                foreach (TimedKey key in m_dictionary.Keys.ToList())
                    if (now.Subtract(key.CreatedTime).TotalMilliseconds > m_max_age.TotalMilliseconds)
                        m_dictionary.Remove(key);
            }
        }

        private class TimedKey
        {
            private readonly K key;

            private readonly DateTime m_created_time;

            public TimedKey(K key)
            {
                this.key = key;
                m_created_time = DateTime.UtcNow;
            }

            public DateTime CreatedTime
            {
                get { return m_created_time; }
            }

            public K OriginalKey
            {
                get { return key; }
            }
        }

        /// <summary>
        /// Unwraps each TimedKey to its original key as Current is read.
        /// </summary>
        private class TimedKeyEnumerator : IEnumerator<KeyValuePair<K, V>>
        {
            private readonly IEnumerator<KeyValuePair<TimedKey, V>> original_enumerator;

            public TimedKeyEnumerator(IEnumerator<KeyValuePair<TimedKey, V>> originalEnumerator)
            {
                original_enumerator = originalEnumerator;
            }

            public KeyValuePair<K, V> Current
            {
                get
                {
                    KeyValuePair<TimedKey, V> original_value_pair = original_enumerator.Current;
                    return new KeyValuePair<K, V>(original_value_pair.Key.OriginalKey, original_value_pair.Value);
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public void Dispose()
            {
                original_enumerator.Dispose();
            }

            public bool MoveNext()
            {
                return original_enumerator.MoveNext();
            }

            public void Reset()
            {
                original_enumerator.Reset();
            }
        }
    }
}
