/*
 * Provides the shared task-pool scheduler for background work, and builds event-loop schedulers
 * that each run on one new named thread with the given priority.
 */
namespace DeepL.Utilities.Scheduling
{
    using System.Reactive.Concurrency;
    using System.Threading;

    internal sealed class AppIndependentSchedulersOwner : IHaveBackgroundScheduler, ICreateSchedulerWithDedicatedThread
    {
        public AppIndependentSchedulersOwner()
        {
            BackgroundScheduler = TaskPoolScheduler.Default;
        }

        public IScheduler BackgroundScheduler { get; }

        public IScheduler CreateSchedulerWithDedicatedThread(string threadName, ThreadPriority threadPriority,
            bool isBackground = false)
        {
            // Each call creates a new scheduler and thread, which the caller owns. Disposing the
            // scheduler ends its loop, and with isBackground false the thread keeps the process
            // alive until then.
            return new EventLoopScheduler(
                x => new Thread(x) { Name = threadName, Priority = threadPriority, IsBackground = isBackground });
        }
    }
}
