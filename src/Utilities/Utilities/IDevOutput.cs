/*
 * Separates writing developer output lines from observing them as a stream.
 */
using System;

namespace DeepL.Utilities
{
    public interface IDevOutput
    {
        IObservable<string> ObserveOutput { get; }
    }

    public interface IDevOutputWriter
    {
        void WriteLine(string message);
    }
}
