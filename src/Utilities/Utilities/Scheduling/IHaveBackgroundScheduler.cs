/*
 * Declares Rx scheduler contracts: one exposes a background scheduler property, and the other
 * creates a scheduler for each call, on a named thread with the given priority.
 */
using System.Reactive.Concurrency;
using System.Threading;

namespace DeepL.Utilities.Scheduling
{
    public interface IHaveBackgroundScheduler
    {
        IScheduler BackgroundScheduler { get; }
    }

    public interface ICreateSchedulerWithDedicatedThread
    {
        IScheduler CreateSchedulerWithDedicatedThread(string threadName, ThreadPriority threadPriority, bool isBackground = false);
    }
}
