using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;

namespace DeepL.Utilities.Extensions
{
    public static class SchedulerExtensions
    {
        /// <summary>
        /// Fire and forget: the scheduling disposable is dropped, so the action cannot be
        /// cancelled.
        /// </summary>
        public static void Schedule(this IScheduler scheduler, Action action, TimeSpan? dueTime = default)
        {
            IDisposable WorkAndProvideEmptyDisposable(IScheduler sch, object? s)
            {
                action();
                // Dispose will be immediate so it's OK to return empty
                // These schedule methods only purpose is to schedule the action. After that they should do nothing.
                // Giving a disposable would only suggest that these methods can do more (they cannot)
                // and we would have to manually save the disposables (we don't need to do this)
                return Disposable.Empty;
            }

            if (dueTime != null)
            {
                // dueTime is relative to the scheduler's clock; null runs as soon as the scheduler
                // allows.
                scheduler.Schedule<object?>(null, dueTime.Value, WorkAndProvideEmptyDisposable);
            }
            else
            {
                scheduler.Schedule<object?>(null, WorkAndProvideEmptyDisposable);
            }
        }

        public static void ScheduleAsync(this IScheduler scheduler, Func<Task> taskFactory, TimeSpan? dueTime = default)
        {
            // Adapts to the token overload; the token is ignored.
            ScheduleAsync(scheduler, _ => taskFactory(), dueTime);
        }

        /// <summary>
        /// The returned disposable is discarded, so callers cannot cancel; the token comes from the
        /// scheduler.
        /// </summary>
        public static void ScheduleAsync(this IScheduler scheduler, Func<CancellationToken, Task> taskFactory, TimeSpan? dueTime = default)
        {
            Task Work(IScheduler sch, object? s, CancellationToken cancel)
            {
                return taskFactory(cancel);
            }

            if (dueTime != null)
            {
                scheduler.ScheduleAsync<object?>(null, dueTime.Value, Work);
            }
            else
            {
                scheduler.ScheduleAsync<object?>(null, Work);
            }
        }
    }
}
