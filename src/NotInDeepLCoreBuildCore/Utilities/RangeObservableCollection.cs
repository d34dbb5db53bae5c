namespace DeepL.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;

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

            suppressNotification = true;

            foreach (var item in list)
                base.Add(item);

            suppressNotification = false;

            var eventArgument = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, list as IList);
            OnCollectionChanged(eventArgument);
        }
    }
}
