/*
 * Tests LimitedPriorityQueue and MessageDispatcher. The queue tests check serving order, the
 * OnLimits events at the configured watermarks, and the capacity limit. They also check that
 * QueueSupervisor pauses and resumes a registered TcpConnectionProvider through its RxEnabled
 * event. The dispatcher tests build a MessageDispatcher with one queue per configured dispatcher
 * and a RecordingFeedDispatcher for LIVEODDS. They check per-event order and thread,
 * dead-lettering of failed or throwing dispatches, and the health event raised when a handler
 * blocks. TestEntity carries an event id, a sequence number and how its dispatch should end.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.ConnectionProviders;
using Renlavan.SDK.Services.MessageDispatcher;
using Renlavan.SDK.Services.PriorityQueue;
using Renlavan.SDK.Services.Sdk;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Xunit;

namespace Renlavan.SDK.Tests
{
    public class QueueAndDispatchTests
    {
        private static readonly ISdkLogger g_logger = new SafeSdkLogger();

        [Fact]
        public void QueueServesHighPriorityFirstThenInArrivalOrder()
        {
            var queue = new LimitedPriorityQueue(g_logger, TestConfig.FromXml("<Sdk/>"));
            // Low and high elements are interleaved so that the order served shows both priority
            // and arrival order.
            foreach (var item in new[] { Elt(Priority.LOW, "low1"), Elt(Priority.HIGH, "high1"), Elt(Priority.LOW, "low2"), Elt(Priority.HIGH, "high2") })
            {
                queue.Enqueue(item);
            }

            // Peek shows the earliest high element without removing it.
            Assert.Equal("high1", queue.Peek().Value);
            // Dequeue with Priority.LOW takes only from the low lane, so low1 comes out although
            // high elements wait.
            Assert.Equal("low1", queue.Dequeue(Priority.LOW).Value);
            // The array elements are evaluated left to right, so the three Dequeue calls run in
            // that order: both highs, then the remaining low.
            Assert.Equal(new[] { "high1", "high2", "low2" }, new[] { queue.Dequeue(), queue.Dequeue(), queue.Dequeue() }.Select(e => e.Value));
            // An empty queue yields null rather than throwing.
            Assert.Null(queue.Dequeue());
        }

        [Fact]
        public void WatermarksPauseAndResumeTheRegisteredConnectionProviders()
        {
            // Events fire at 2 (low) and 4 (high) elements, and the fifth element is the last
            // accepted.
            var queue = new LimitedPriorityQueue(g_logger, TestConfig.FromXml(
                "<Sdk><Common QueueLowWatermark=\"2\" QueueHighWatermark=\"4\" QueueMaxCapacity=\"5\"/></Sdk>"));
            var provider = new TcpConnectionProvider(ProtocolProviderType.LIVEODDS, g_logger);
            var supervisor = new QueueSupervisor();
            // The supervisor handles OnLimits below and pauses or resumes the receiving of each
            // registered provider.
            supervisor.RegisterConnectionProviders(new List<IConnectionProvider> { provider });
            var limits = new List<string>();
            queue.OnLimits += (sender, args) => limits.Add(args.Type + " " + args.Action);
            queue.OnLimits += supervisor.LimitReachedHandler;

            for (int i = 0; i < 4; i++)
            {
                queue.Enqueue(Elt(Priority.LOW, i));
            }
            // Four enqueues pass the low watermark at 2 and the high one at 4, and the HIGH event
            // paused the provider.
            Assert.Equal(new[] { "LOW REACHED", "HIGH REACHED" }, limits);
            Assert.False(provider.RxEnabled.IsSet);

            // past the capacity an element is dropped
            queue.Enqueue(Elt(Priority.LOW, 4));
            queue.Enqueue(Elt(Priority.LOW, 5));
            // The fifth element fits and the sixth is dropped, so the count stays at the capacity
            // of 5.
            Assert.Equal(5, queue.Count);

            // One dequeue leaves 4, still at the high watermark, so reception stays paused.
            queue.Dequeue();
            Assert.False(provider.RxEnabled.IsSet);
            queue.Dequeue();
            // The second dequeue leaves 3, below the high watermark, and reception resumes.
            Assert.True(provider.RxEnabled.IsSet);
            queue.Dequeue();
            queue.Dequeue();
            // Two more dequeues leave 1; the queue retreats in two steps, first LOW and then
            // NORMAL.
            Assert.Equal(new[] { "LOW REACHED", "HIGH REACHED", "LOW RETREATED", "NORMAL RETREATED" }, limits);

            // producers that arrive while the HIGH handler runs still stop at the capacity
            queue.OnLimits += (sender, args) => Thread.Sleep(args.Type == QueueLimitType.HIGH ? 300 : 0);
            // Two enqueues bring the count from 1 to 3, so the threads below cross the high
            // watermark.
            queue.Enqueue(Elt(Priority.LOW, 6));
            queue.Enqueue(Elt(Priority.LOW, 7));
            // Each Select call binds its own i, so each thread enqueues its own value; one of the
            // four reaches 4 and stalls in the 300 ms HIGH handler.
            var producers = Enumerable.Range(0, 4).Select(i => new Thread(() => queue.Enqueue(Elt(Priority.LOW, i)))).ToList();
            producers.ForEach(t => t.Start());
            producers.ForEach(t => t.Join());
            // Four producers from 3 would give 7, but only 2 fit, so the capacity of 5 holds while
            // the HIGH handler sleeps.
            Assert.Equal(5, queue.Count);
        }

        [Fact]
        public void DispatcherHandsEachEventsEntitiesInOrderToItsFeedDispatcher()
        {
            var feed = new RecordingFeedDispatcher(ProtocolProviderType.LIVEODDS);
            // Two dispatchers give two queues and two dispatch threads, so per-event order and
            // thread can differ from arrival order across events.
            var dispatcher = NewDispatcher("<MessageDispatcher NumDispatchers=\"2\"/>", feed, new RecordingDeadLetterQueue());
            dispatcher.Start();
            try
            {
                for (int i = 0; i < 20; i++)
                {
                    // Event ids cycle 1, 2, 3, so event 1 gets sequences 0, 3, 6 and so on up to
                    // 18.
                    dispatcher.EnqueueEntity(ProtocolProviderType.LIVEODDS, new TestEntity(1 + i % 3, i));
                }
                // no feed dispatcher of that feed: skipped
                dispatcher.EnqueueEntity(ProtocolProviderType.LIVESCOUT, new TestEntity(1, 100));

                // Waits for all 20; the short sleep then lets any extra delivery, such as the
                // LIVESCOUT entity, show up in the count.
                Assert.True(feed.WaitFor(20));
                Thread.Sleep(100);
                var entities = feed.Entities;
                Assert.Equal(20, entities.Count);
                foreach (var by_event in entities.GroupBy(e => e.Item1.EventIdValue))
                {
                    // Within each event the sequences must already be ascending, and a single
                    // thread name must have handled them all.
                    Assert.Equal(by_event.Select(e => e.Item1.Sequence).OrderBy(s => s), by_event.Select(e => e.Item1.Sequence));
                    Assert.Single(by_event.Select(e => e.Item2).Distinct());
                }
            }
            finally
            {
                dispatcher.Stop();
            }
        }

        [Fact]
        public void FailedOrThrowingDispatchGoesToTheDeadLetterQueue()
        {
            var feed = new RecordingFeedDispatcher(ProtocolProviderType.LIVEODDS);
            var dead_letters = new RecordingDeadLetterQueue();
            var dispatcher = NewDispatcher("<MessageDispatcher NumDispatchers=\"1\"/>", feed, dead_letters);
            dispatcher.Start();
            try
            {
                dispatcher.EnqueueEntity(ProtocolProviderType.LIVEODDS, new TestEntity(1, 0));
                // FAILED and a throwing handler are the two cases expected to reach the dead
                // letter queue; entities 0 and 3 succeed.
                dispatcher.EnqueueEntity(ProtocolProviderType.LIVEODDS, new TestEntity(1, 1) { Outcome = DispatchStatus.FAILED });
                dispatcher.EnqueueEntity(ProtocolProviderType.LIVEODDS, new TestEntity(1, 2) { Throws = true });
                dispatcher.EnqueueEntity(ProtocolProviderType.LIVEODDS, new TestEntity(1, 3));

                // All four are recorded, including 3 after the throw, so the dispatcher continues
                // after a handler exception.
                Assert.True(feed.WaitFor(4));
                Assert.True(SpinWait.SpinUntil(() => dead_letters.Entities.Count >= 2, 5000));
                Thread.Sleep(100);
                // After the short sleep, exactly entities 1 and 2 are dead-lettered; they are
                // sorted because their arrival order is not checked.
                Assert.Equal(new[] { 1, 2 }, dead_letters.Entities.Select(e => e.Sequence).OrderBy(s => s));
            }
            finally
            {
                dispatcher.Stop();
            }
        }

        [Fact]
        public void HandlerBlockedBeyondThePingTimeoutTurnsHealthRedUntilItReturns()
        {
            var feed = new RecordingFeedDispatcher(ProtocolProviderType.LIVEODDS);
            // Health is checked every 0.1 seconds and a thread counts as stuck after 1.5 seconds
            // without completing.
            var dispatcher = NewDispatcher(
                "<MessageDispatcher NumDispatchers=\"1\" DispatcherThreadPingTimeout=\"00:00:01.5\" HealthCheckInterval=\"00:00:00.1\"/>",
                feed, new RecordingDeadLetterQueue());
            // The collection receives each health change, so TryTake waits for the next one in
            // order.
            var health = new BlockingCollection<bool>();
            dispatcher.OnDispatcherHealthStatusChanged += health.Add;
            var release = new ManualResetEventSlim(false);
            dispatcher.Start();
            try
            {
                // The handler blocks on the event until release is set, keeping the single
                // dispatch thread busy past the ping timeout.
                dispatcher.EnqueueEntity(ProtocolProviderType.LIVEODDS, new TestEntity(1, 0) { Blocker = release });

                bool status;
                // The first change must be to false once the handler has been blocked for more
                // than 1.5 seconds.
                Assert.True(health.TryTake(out status, 5000));
                Assert.False(status);
                release.Set();
                // After release the handler returns and health goes back to true.
                Assert.True(health.TryTake(out status, 5000));
                Assert.True(status);
            }
            finally
            {
                // Releasing again keeps a failed assert from leaving the handler blocked for its
                // full 10 seconds during Stop.
                release.Set();
                dispatcher.Stop();
            }
        }

        private static MessageDispatcher NewDispatcher(string dispatcher_xml, IFeedDispatcher feed, IDeadLetterQueue dead_letters)
        {
            var config = TestConfig.FromXml("<Sdk>" + dispatcher_xml + "</Sdk>");
            // One LimitedPriorityQueue is built per dispatcher, from the NumDispatchers value in
            // the given configuration.
            var queues = Enumerable.Range(0, config.MessageDispatcher.NumDispatchers)
                .Select(i => (ILimitedPriorityQueue)new LimitedPriorityQueue(g_logger, config)).ToList();
            var dispatcher = new MessageDispatcher(config, dead_letters, g_logger, queues);
            dispatcher.RegisterFeedDispatchers(new List<IFeedDispatcher> { feed });
            return dispatcher;
        }

        private static PriorityQueueElt Elt(Priority priority, object value)
        {
            // All test elements carry LIVEODDS as their provider type.
            return new PriorityQueueElt(priority, ProtocolProviderType.LIVEODDS, value);
        }

        private sealed class TestEntity : EntityBase
        {
            /// <summary>
            /// Outcome defaults to SUCCESSFUL, so only entities set otherwise end in the dead
            /// letter queue.
            /// </summary>
            public TestEntity(long event_id, int sequence)
            {
                EventIdValue = event_id;
                Sequence = sequence;
                Outcome = DispatchStatus.SUCCESSFUL;
            }

            public long EventIdValue { get; private set; }
            public int Sequence { get; private set; }
            public DispatchStatus Outcome { get; set; }
            public bool Throws { get; set; }
            public ManualResetEventSlim Blocker { get; set; }

            /// <summary>
            /// Returns EventIdValue as the entity's event id, the value the order and thread checks
            /// group by.
            /// </summary>
            protected override long? EventId
            {
                get { return EventIdValue; }
            }
        }

        private sealed class RecordingFeedDispatcher : IFeedDispatcher
        {
            private readonly List<Tuple<TestEntity, string>> m_entities = new List<Tuple<TestEntity, string>>();

            public RecordingFeedDispatcher(ProtocolProviderType provider_type)
            {
                ProviderType = provider_type;
            }

            public ProtocolProviderType ProviderType { get; private set; }

            public List<Tuple<TestEntity, string>> Entities
            {
                get
                {
                    lock (m_entities)
                    {
                        return m_entities.ToList();
                    }
                }
            }

            /// <summary>
            /// Records the entity and the current thread's name before blocking or throwing, so
            /// failing entities still count for WaitFor; the blocker wait is capped at 10 seconds.
            /// </summary>
            public DispatchStatus DispatchEntity(EntityBase entity)
            {
                var test_entity = (TestEntity)entity;
                lock (m_entities)
                {
                    m_entities.Add(Tuple.Create(test_entity, Thread.CurrentThread.Name));
                }
                if (test_entity.Blocker != null)
                {
                    test_entity.Blocker.Wait(10000);
                }
                if (test_entity.Throws)
                {
                    throw new InvalidOperationException("client handler failed");
                }
                return test_entity.Outcome;
            }

            /// <summary>
            /// Polls the recorded count for up to 5 seconds and returns false if it never reaches
            /// count.
            /// </summary>
            public bool WaitFor(int count)
            {
                return SpinWait.SpinUntil(() => Entities.Count >= count, 5000);
            }
        }

        /// <summary>
        /// The lock guards against dispatcher threads adding while the test reads, and Entities
        /// returns a copy.
        /// </summary>
        private sealed class RecordingDeadLetterQueue : IDeadLetterQueue
        {
            private readonly List<TestEntity> m_entities = new List<TestEntity>();

            public List<TestEntity> Entities
            {
                get
                {
                    lock (m_entities)
                    {
                        return m_entities.ToList();
                    }
                }
            }

            public void Enqueue(EntityBase failed_msg)
            {
                lock (m_entities)
                {
                    m_entities.Add((TestEntity)failed_msg);
                }
            }
        }
    }
}
