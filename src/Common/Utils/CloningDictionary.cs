/*
 * Wraps a dictionary without copying it, so later changes to the inner table show through. Values
 * read through the indexer, TryGetValue, Values, enumeration and CopyTo are passed through Copy,
 * while keys, Count, ContainsKey and Contains read the inner table directly. Every mutating member
 * throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// A read-only view of a dictionary that hands out copies of its values (those that are <see cref="ICloneable"/>),
    /// so callers cannot change the shared table
    /// </summary>
    public class CloningDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> m_inner;

        public CloningDictionary(IDictionary<TKey, TValue> inner)
        {
            m_inner = inner;
        }

        /// <summary>
        /// A value that is not ICloneable, including null, is returned as the same instance, so
        /// callers share it with the table.
        /// </summary>
        private static TValue Copy(TValue value)
        {
            var cloneable = value as ICloneable;
            return cloneable == null ? value : (TValue)cloneable.Clone();
        }

        public TValue this[TKey key]
        {
            get { return Copy(m_inner[key]); }
            set { throw new NotSupportedException(); }
        }

        public ICollection<TKey> Keys { get { return m_inner.Keys; } }
        /// <summary>
        /// Builds a new list on each call, cloning every value, so the result is a snapshot that
        /// later changes to the inner table do not reach.
        /// </summary>
        public ICollection<TValue> Values { get { return m_inner.Values.Select(Copy).ToList(); } }
        public int Count { get { return m_inner.Count; } }
        public bool IsReadOnly { get { return true; } }

        public bool ContainsKey(TKey key)
        {
            return m_inner.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            bool found = m_inner.TryGetValue(key, out value);
            // Runs even when the key is missing; value is then default(TValue), and for a
            // reference type that null passes through Copy unchanged.
            value = Copy(value);
            return found;
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return m_inner.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int array_index)
        {
            // Goes through GetEnumerator, so the array receives copies, not the stored values.
            this.ToList().CopyTo(array, array_index);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Values are cloned lazily, one as each pair is reached, so a partial enumeration
            // clones only what it visits.
            return m_inner.Select(kvp => new KeyValuePair<TKey, TValue>(kvp.Key, Copy(kvp.Value))).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(TKey key, TValue value) { throw new NotSupportedException(); }
        public void Add(KeyValuePair<TKey, TValue> item) { throw new NotSupportedException(); }
        public bool Remove(TKey key) { throw new NotSupportedException(); }
        public bool Remove(KeyValuePair<TKey, TValue> item) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
    }
}
