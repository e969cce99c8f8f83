using System;
using System.Collections.Generic;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// Delegates of the persistent state events
    /// </summary>
    public static class PersistentStateDelegates
    {
        public delegate void PersistentStateStatusChangedDelegate(bool status);
    }

    /// <summary>
    /// The SDK's buffer of state items, flushed to the client's store
    /// </summary>
    public interface IPersistentStateBuffer
    {
        event PersistentStateDelegates.PersistentStateStatusChangedDelegate OnPersistentStateStatusChanged;

        bool TestStatus { get; }

        void Clear();
        IEnumerable<PersistentStateItem> GetAllProviderItems(ProtocolProviderType provider_type);
        PersistentStateItem Read(PersistentStateItemKey key);
        void Remove(PersistentStateItemKey key);
        void Write(PersistentStateItem item);
    }

    /// <summary>
    /// The client's store of state items
    /// </summary>
    public interface IClientPersistentState
    {
        void Clear();
        ClientPersistentStateItem Read(string key);
        IEnumerable<ClientPersistentStateItem> ReadAll();
        void Remove(string key);
        void RemoveOld(DateTime max_age);
        void Write(IList<ClientPersistentStateItem> items);
    }

    /// <summary>
    /// A state item as the client stores it
    /// </summary>
    public class ClientPersistentStateItem
    {
        public string Key { get; set; }
        public DateTime ItemLastUpdated { get; set; }
        public byte[] Value { get; set; }
    }

    /// <summary>
    /// The key of a state item: its feed and the feed's own key
    /// </summary>
    public class PersistentStateItemKey
    {
        private const char SEPARATOR = ':';

        public PersistentStateItemKey(ProtocolProviderType provider_type, string key)
        {
            ProviderType = provider_type;
            Key = key;
        }

        public ProtocolProviderType ProviderType { get; private set; }
        public string Key { get; private set; }

        public string ToClientKey()
        {
            return ProviderType.ToString() + SEPARATOR + Key;
        }

        public static PersistentStateItemKey FromClientKey(string client_key)
        {
            int idx = client_key.IndexOf(SEPARATOR);
            return new PersistentStateItemKey((ProtocolProviderType)Enum.Parse(typeof(ProtocolProviderType), client_key.Substring(0, idx)), client_key.Substring(idx + 1));
        }

        public override bool Equals(object obj)
        {
            var other = obj as PersistentStateItemKey;
            return other != null && other.ProviderType == ProviderType && other.Key == Key;
        }

        public override int GetHashCode()
        {
            return ToClientKey().GetHashCode();
        }

        public override string ToString()
        {
            return ToClientKey();
        }
    }

    /// <summary>
    /// A state item in the SDK's buffer
    /// </summary>
    public class PersistentStateItem
    {
        public PersistentStateItemKey Key { get; set; }
        public byte[] Value { get; set; }
        public DateTime ItemLastUpdated { get; set; }

        /// <summary>
        /// Gets or sets whether the item changed since it was last flushed to the client's store
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Marks the item as changed now
        /// </summary>
        public void Touch()
        {
            ItemLastUpdated = DateTime.UtcNow;
            IsDirty = true;
        }

        public ClientPersistentStateItem ToClientItem()
        {
            return new ClientPersistentStateItem { Key = Key.ToClientKey(), ItemLastUpdated = ItemLastUpdated, Value = Value };
        }

        public static PersistentStateItem FromClientItem(ClientPersistentStateItem client_item)
        {
            return new PersistentStateItem { Key = PersistentStateItemKey.FromClientKey(client_item.Key), ItemLastUpdated = client_item.ItemLastUpdated, Value = client_item.Value };
        }

        public override string ToString()
        {
            return string.Format("{0} @ {1}", Key, ItemLastUpdated);
        }
    }
}
