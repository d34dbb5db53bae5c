using System;
using System.Threading.Tasks;

namespace DeepL.Utilities.Extensions
{
    /// <summary>
    /// Observes the exceptions of a Task that is not awaited, so they do not end up as UnobservedTaskException.
    /// Exceptions are passed to the optional handler, e.g. for logging.
    /// </summary>
    public static class TaskExtension
    {
        public static void HandleException(this Task task, Action<Exception>? handler = null)
        {
#pragma warning disable CA1031 // Do not catch general exception types - This is a wrapper.
            // Awaiting t rethrows its first exception to handler and marks the fault observed;
            // cancellation arrives as TaskCanceledException.
            _ = task.ContinueWith(async t =>
            {
                try
                {
                    await t.ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    handler?.Invoke(error);
                }
            });
#pragma warning restore CA1031 // Do not catch general exception types
        }
    }
}
