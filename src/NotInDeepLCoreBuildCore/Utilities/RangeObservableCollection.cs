/*
 * Observable collection that can add many items while raising one Add notification instead of one
 * per item.
 */
namespace DeepL.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        #region Fields

        private bool suppressNotification;

        #endregion

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!suppressNotification)
                base.OnCollectionChanged(e);
        }

        public void AddRange(IEnumerable<T> list)
        {
            if (list == null)
                throw new ArgumentNullException(nameof(list));

            // Copying the input first enumerates it only once, and the same list is both added and
            // reported in the event.
            var items = list.ToList();
            // While the flag is set, each base.Add skips its own CollectionChanged event.
            suppressNotification = true;

            foreach (var item in items)
                base.Add(item);

            suppressNotification = false;

            var eventArgument = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items);
            // One Add event carries all the items; an empty input still raises one event, with no
            // items.
            OnCollectionChanged(eventArgument);
        }
    }
}
