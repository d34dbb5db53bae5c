/*
 * Pushes a Unit value to a Unit observer, for subjects used as signals that carry no data.
 */
using System;
using System.Reactive;

namespace DeepL.Utilities.Extensions
{
    public static class ObserverExtensions
    {
        public static void OnNextUnit(this IObserver<Unit> observer)
        {
            observer.OnNext(Unit.Default);
        }
    }
}
