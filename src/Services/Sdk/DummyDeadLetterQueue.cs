/*
 * Dead-letter queue that discards every failed message: Enqueue has an empty body and stores
 * nothing.
 */
namespace Renlavan.SDK.Services.Sdk
{
    using Common;
    using Common.Interfaces;

    public class DummyDeadLetterQueue : IDeadLetterQueue
    {
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(DummyDeadLetterQueue));

        public void Enqueue(EntityBase failed_msg)
        {
        }
    }
}
