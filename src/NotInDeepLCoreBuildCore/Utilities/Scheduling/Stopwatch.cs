/*
 * Adapts System.Diagnostics.Stopwatch to IStopwatch through explicit interface members that
 * forward to the inherited ones, so callers that hold IStopwatch can be given another
 * implementation.
 */
namespace DeepL.Utilities.Scheduling
{
    using System;
    using DiagnosticsStopwatch = System.Diagnostics.Stopwatch;

    internal sealed class Stopwatch : DiagnosticsStopwatch, IStopwatch
    {
        public Stopwatch()
        {
        }

        TimeSpan IStopwatch.Elapsed => Elapsed;

        bool IStopwatch.IsRunning => IsRunning;

        void IStopwatch.Start()
        {
            Start();
        }

        void IStopwatch.Stop()
        {
            Stop();
        }

        void IStopwatch.Restart()
        {
            Restart();
        }
    }
}
