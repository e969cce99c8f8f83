/*
 * Tests PersistentStateBuffer over MemoryState, an in-memory IClientPersistentState. MemoryState
 * records each write batch's size and the cutoff of its last RemoveOld call, and it can be set to
 * throw on writes or to return other bytes on reads. The buffer keys items by provider type and
 * name, and they reach the store as strings such as "LIVEODDS:k4". The tests cover reading through
 * to the store, batched flushing of changed items, expiry by MaxAge, and the status event raised
 * when the store fails or returns other data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.PersistentStateBuffer;
using Renlavan.SDK.Services.SdkLogger;
using Xunit;

namespace Renlavan.SDK.Tests
{
    public class PersistentStateTests
    {
        [Fact]
        public void BufferReadsTheStoreWritesAndFlushesDirtyItemsInBatches()
        {
            var store = new MemoryState();
            store.Write(new List<ClientPersistentStateItem> { new ClientPersistentStateItem { Key = "LIVEODDS:old", ItemLastUpdated = DateTime.UtcNow, Value = new byte[] { 9 } } });
            var buffer = NewBuffer(store, "<PersistentState MaxFlushBatchSize=\"2\"/>");

            // "old" was never written to the buffer, so this read is answered from the store's
            // copy.
            Assert.Equal(new byte[] { 9 }, buffer.Read(new PersistentStateItemKey(ProtocolProviderType.LIVEODDS, "old")).Value);
            for (int i = 0; i < 5; i++)
            {
                buffer.Write(new PersistentStateItem { Key = new PersistentStateItemKey(ProtocolProviderType.LIVEODDS, "k" + i), Value = new[] { (byte)i } });
            }
            // k3 is read before any flush, so the buffer answers it without the store.
            Assert.Equal(new byte[] { 3 }, buffer.Read(new PersistentStateItemKey(ProtocolProviderType.LIVEODDS, "k3")).Value);
            // Clearing drops the batch of one written while seeding the store, leaving only the
            // flush's batches to count.
            store.Batches.Clear();

            buffer.Flush();
            // Five dirty items with MaxFlushBatchSize 2 are written as batches of 2, 2 and 1.
            Assert.Equal(new[] { 2, 2, 1 }, store.Batches);
            Assert.Equal(new byte[] { 4 }, store.Items["LIVEODDS:k4"].Value);
            Assert.True(buffer.TestStatus);

            // clean items are not written again
            buffer.Flush();
            // The count stays at 3, so a flush with nothing dirty makes no Write call, not even an
            // empty one.
            Assert.Equal(3, store.Batches.Count);
        }

        [Fact]
        public void ItemsOlderThanMaxAgeExpireFromBufferAndStore()
        {
            var store = new MemoryState();
            // Items expire after 0.3 seconds and the check runs every 0.1 seconds, well within the
            // 5 second wait below.
            var buffer = NewBuffer(store, "<PersistentState MaxAge=\"00:00:00.3\" ExpireInterval=\"00:00:00.1\"/>");
            var key = new PersistentStateItemKey(ProtocolProviderType.LIVEODDS, "k");
            buffer.Write(new PersistentStateItem { Key = key, Value = new byte[] { 1 } });
            // Start begins the periodic expiry; Stop in the finally ends it even when an assert
            // fails.
            buffer.Start();
            try
            {
                Assert.NotNull(buffer.Read(key));
                // the store is asked to drop what is older than MaxAge too
                Assert.True(SpinWait.SpinUntil(() => buffer.Read(key) == null && store.RemovedOlderThan != default(DateTime), 5000));
                // The cutoff passed to RemoveOld must lie at least MaxAge (0.3 s) in the past and
                // no further back than the 5 second wait allows.
                Assert.InRange(store.RemovedOlderThan, DateTime.UtcNow.AddSeconds(-5), DateTime.UtcNow.AddSeconds(-0.3));
            }
            finally
            {
                buffer.Stop();
            }
        }

        [Fact]
        public void StatusTurnsFalseWhenTheStoreFailsOrDisagreesAndBackWhenItAgrees()
        {
            var store = new MemoryState();
            var buffer = NewBuffer(store, "<PersistentState/>");
            var statuses = new List<bool>();
            // Statuses are appended as they are reported, so the list below shows each change in
            // order.
            buffer.OnPersistentStateStatusChanged += statuses.Add;
            var key = new PersistentStateItemKey(ProtocolProviderType.LIVEODDS, "k");

            // While Fail is set, Write throws before anything is recorded, so this flush fails.
            store.Fail = true;
            buffer.Write(new PersistentStateItem { Key = key, Value = new byte[] { 1 } });
            buffer.Flush();
            store.Fail = false;
            // the batch whose write failed is written by the next flush
            buffer.Flush();
            Assert.Equal(new byte[] { 1 }, store.Items["LIVEODDS:k"].Value);
            buffer.Write(new PersistentStateItem { Key = key, Value = new byte[] { 2 } });
            // This flush succeeds while the status is already true, so it adds nothing to the
            // list.
            buffer.Flush();
            // From here on, reads return one byte that differs from what was written, and the next
            // flush is expected to see the store disagree.
            store.Corrupt = true;
            buffer.Write(new PersistentStateItem { Key = key, Value = new byte[] { 3 } });
            buffer.Flush();

            // false for the failed write, true when the retried batch went through, and false
            // again for the mismatch.
            Assert.Equal(new[] { false, true, false }, statuses);
            Assert.False(buffer.TestStatus);
        }

        private static PersistentStateBuffer NewBuffer(IClientPersistentState store, string persistent_state_xml)
        {
            // Wraps the given PersistentState element in an Sdk root so each test sets only the
            // attributes it needs.
            return new PersistentStateBuffer(store, TestConfig.FromXml("<Sdk>" + persistent_state_xml + "</Sdk>"), new SafeSdkLogger());
        }

        /// <summary>
        /// The client's store, in memory: keeps copies of what it is given.
        /// </summary>
        private sealed class MemoryState : IClientPersistentState
        {
            /// <summary>
            /// Items holds the stored copies by string key; Batches gets the size of each
            /// successful Write call.
            /// </summary>
            public readonly Dictionary<string, ClientPersistentStateItem> Items = new Dictionary<string, ClientPersistentStateItem>();
            public readonly List<int> Batches = new List<int>();

            public bool Fail { get; set; }
            public bool Corrupt { get; set; }
            /// <summary>
            /// Stays default(DateTime) until RemoveOld runs, which the expiry test waits for.
            /// </summary>
            public DateTime RemovedOlderThan { get; private set; }

            public void Clear()
            {
                Items.Clear();
            }

            public ClientPersistentStateItem Read(string key)
            {
                ClientPersistentStateItem item;
                if (!Items.TryGetValue(key, out item))
                {
                    return null;
                }
                // Returns a new item; with Corrupt set, its Value is a fixed one-byte array
                // instead of the stored bytes.
                return new ClientPersistentStateItem { Key = item.Key, ItemLastUpdated = item.ItemLastUpdated, Value = Corrupt ? new byte[] { 0xFF } : item.Value };
            }

            public IEnumerable<ClientPersistentStateItem> ReadAll()
            {
                return Items.Values.ToList();
            }

            public void Remove(string key)
            {
                Items.Remove(key);
            }

            public void RemoveOld(DateTime max_age)
            {
                RemovedOlderThan = max_age;
                // The keys are copied with ToList so that removing entries does not disturb the
                // enumeration; only items strictly older than the cutoff go.
                foreach (var key in Items.Where(i => i.Value.ItemLastUpdated < max_age).Select(i => i.Key).ToList())
                {
                    Items.Remove(key);
                }
            }

            public void Write(IList<ClientPersistentStateItem> items)
            {
                // Throwing before the count and the copy leaves the store unchanged by a failed
                // batch.
                if (Fail)
                {
                    throw new InvalidOperationException("store unavailable");
                }
                Batches.Add(items.Count);
                foreach (var item in items)
                {
                    // ToArray copies the bytes, so later changes to the caller's arrays do not
                    // alter what the store holds.
                    Items[item.Key] = new ClientPersistentStateItem { Key = item.Key, ItemLastUpdated = item.ItemLastUpdated, Value = item.Value.ToArray() };
                }
            }
        }
    }
}
