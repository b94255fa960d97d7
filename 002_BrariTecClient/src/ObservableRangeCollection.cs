/*
 * An ObservableCollection that can take many items with a single Reset notification instead of one
 * per item, or stay silent while it is filled. Callers either use AddRange, or pair
 * StopNotifications, AddRangeSilent or ClearSilent with a later ResumeNotifications or
 * NotifyCollectionChanged so bound views refresh once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace BrariTec.Client
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        private bool _suppressNotification = false;

        /// <summary>
        /// While suppressed, every change notification is dropped, including the Reset raised by
        /// InvokeOnCollectionChanged and NotifyCollectionChanged.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suppressNotification)
                base.OnCollectionChanged(e);
        }

        public void InvokeOnCollectionChanged()
        {
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                // Writing to the inner Items list skips the per-item Add notifications; the Reset
                // below tells listeners to re-read everything.
                this.Items.Add(item);
            }

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void ClearSilent()
        {
            this.StopNotifications();
            this.Clear();
            this.ResumeNotifications(false);
        }

        public void AddRangeSilent(IEnumerable<T> items)
        {
            // Raises nothing, so listeners see these items only after a later Reset.
            foreach (var item in items)
            {
                this.Items.Add(item);
            }
        }

        public void NotifyCollectionChanged()
        {
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void StopNotifications()
        {
            _suppressNotification = true;
        }

        public void ResumeNotifications(bool notify = true)
        {
            _suppressNotification = false;

            // The Reset is sent through the application dispatcher, so this can be called from a
            // worker thread; it needs Application.Current to exist.
            if (notify)
                Application.Current.Dispatcher.Invoke(() =>
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                });
        }
    }
}
