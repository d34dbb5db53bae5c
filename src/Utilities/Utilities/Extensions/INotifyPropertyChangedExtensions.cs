/*
 * Turns an object's PropertyChanged event into an observable of changed property names, optionally
 * filtered to given names. Each subscription attaches its own handler by event name through
 * reflection, and disposing the subscription detaches it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;

namespace DeepL.Utilities.Extensions
{
    public static class INotifyPropertyChangedExtensions
    {
        public static IObservable<string> ObserveProperty(this INotifyPropertyChanged notifyPropertyChanged)
        {
            return Observable.FromEventPattern<PropertyChangedEventArgs>(notifyPropertyChanged, nameof(notifyPropertyChanged.PropertyChanged))
                .Select(e => e.EventArgs.PropertyName);
        }

        public static IObservable<string> ObserveProperty(this INotifyPropertyChanged notifyPropertyChanged, params string[] propertyNames)
        {
            // An empty names array passes nothing; a null or empty PropertyName, which signals
            // that all properties changed, is dropped unless it is in the list.
            return Observable.FromEventPattern<PropertyChangedEventArgs>(notifyPropertyChanged, nameof(notifyPropertyChanged.PropertyChanged))
                .Where(e => propertyNames.Contains(e.EventArgs.PropertyName))
                .Select(e => e.EventArgs.PropertyName);
        }
    }
}
