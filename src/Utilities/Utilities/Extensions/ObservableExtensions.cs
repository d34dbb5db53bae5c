/*
 * Collects Rx helpers: an observer wrapper that passes only values, binding a stream into a
 * writable target, diagnostic tracing, and turning collection-change events into streams of added
 * and removed items. Tracing serializes each value to JSON and falls back to the exception text,
 * so an unserializable value does not break the traced stream.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using Newtonsoft.Json;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Diagnostics;

namespace DeepL.Utilities.Extensions
{
    public static class ObservableExtensions
    {
        /// <summary>
        /// Forwards OnNext only, so the wrapped observer never receives completion or an error
        /// through this wrapper.
        /// </summary>
        private sealed class InfiniteObserver<T> : IObserver<T>
        {
            private readonly IObserver<T> observer;
            public InfiniteObserver(IObserver<T> observer)
            {
                this.observer = observer;
            }

            public void OnCompleted()
            {
                // NOOP- the observer cannot be completed
            }

            public void OnError(Exception error)
            {
                // StartSwallowing your exceptions...
            }

            public void OnNext(T value)
            {
                observer.OnNext(value);
            }
        }

        public static IObserver<T> ToInfiniteObserver<T>(this IObserver<T> observer)
        {
            return new InfiniteObserver<T>(observer);
        }

        /// <summary>
        /// Writes each value to target.Value as it arrives; disposing the returned subscription
        /// stops the updates.
        /// </summary>
        public static IDisposable Manifest<T>(this IObservable<T> items, IWriteable<T> target)
        {
            return items.Subscribe(x =>
            {
                target.Value = x;
            });
        }

        /// <summary>
        /// Logs each value with the optional name and the managed thread id under the "Rx"
        /// category, passing the values through unchanged.
        /// </summary>
        public static IObservable<T> Trace<T>(this IObservable<T> items, string? name = null)
        {
            return items.Do(x =>
            {
                System.Diagnostics.Trace.WriteLine($"{name} [{Thread.CurrentThread.ManagedThreadId}] {ToStringSafe(x)}", "Rx");
            });
        }

        internal static string ToStringSafe<T>(T? item)
        {
            try
            {
                // Null becomes the text "<null>"; any other value is serialized, e.g. the int 5
                // becomes "5".
                return item == null ? "<null>" : JsonConvert.SerializeObject(item);  //THIS IS Newtonsoft.Json.JsonConvert
            }
            catch (Exception exception)
            {
                return exception.ToString();
            }
        }

        public static IObservable<NotifyCollectionChangedEventArgs> ObserveCollectionChanges(this INotifyCollectionChanged collection)
        {
            // Each subscription adds its own CollectionChanged handler and drops the sender so
            // only the event args flow; disposing removes the handler.
            return Observable.FromEvent<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                   handler => (sender, args) => handler(args),
                   handler => collection.CollectionChanged += handler,
                   handler => collection.CollectionChanged -= handler);
        }

        public static IObservable<ItemStatus<T>> ObserveItems<T, TSource>(this TSource collection)
            where TSource : INotifyCollectionChanged, ICollection<T>
        {
            // Flattens one change event into per-item statuses, added items first: replacing x by
            // y emits (y, New) then (x, Old); a Reset, which carries no item lists, emits nothing,
            // and items that are not T are skipped.
            return collection.ObserveCollectionChanges().SelectMany(e =>
            {
                var newItems = e.NewItems?.OfType<T>() ?? Enumerable.Empty<T>();
                var newItemsStatus = newItems.Select(x => new ItemStatus<T> { Item = x, Change = ChangeType.New });
                var oldItems = e.OldItems?.OfType<T>() ?? Enumerable.Empty<T>();
                var oldItemsStatus = oldItems.Select(x => new ItemStatus<T> { Item = x, Change = ChangeType.Old });
                return newItemsStatus.Concat(oldItemsStatus);
            });
        }

        /// <summary>
        /// Discards the values and keeps only their timing, for streams used as plain signals.
        /// </summary>
        public static IObservable<Unit> SelectUnit<T>(this IObservable<T> observable)
        {
            return observable.Select(_ => Unit.Default);
        }
    }
}
