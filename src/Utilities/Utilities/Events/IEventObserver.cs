/*
 * Read side of the event bus: subscribe to published messages of one type T.
 */
using System;

namespace DeepL.Utilities.Events
{
    public interface IEventObserver
    {
        IObservable<T> Observe<T>();
    }
}
