/*
 * Abstracts a stopwatch that reports the time elapsed across Start, Stop and Restart calls.
 */
using System;

namespace DeepL.Utilities.Scheduling
{
    public interface IStopwatch
    {
        TimeSpan Elapsed { get; }
        bool IsRunning { get; }
        void Start();
        void Stop();
        void Restart();
    }
}
