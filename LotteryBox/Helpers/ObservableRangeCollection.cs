/*
 * Extends ObservableCollection so that a batch of items can be added, removed or swapped with one
 * collection-changed event instead of one per item. Each batch method edits the protected Items
 * list directly, which raises no events, and then raises its own notifications. CheckReentrancy
 * runs before any edit, as it does in the base class's own Add and Remove. ToObservableRange
 * builds a new collection from any sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;

namespace LotteryBox.Helpers
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        #region Constructors

        public ObservableRangeCollection() : base()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        #endregion Constructors

        #region Public Methods

        //
        // Summary:
        //     Adds the elements of the specified collection to the end of the ObservableRangeCollection.
        public void AddRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            // Only Add and Reset are accepted; any other mode throws before the collection is
            // touched.
            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Add or Reset for AddRange.", nameof(notificationMode));

            // A null collection is a no-op: nothing changes and no events are raised.
            if (collection == null)
                return;

            // Throws if called from inside a CollectionChanged handler while more than one handler
            // is attached, as the base class does for its own edits.
            CheckReentrancy();

            var itemsAdded = AddArrange(collection);
            // Raised even when the input was empty and nothing was added.
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else
            {
                // The Add event lists the added items in order but gives no starting index.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsAdded));
            }
        }

        //
        // Summary:
        //     Removes the first occurence of each item in the specified collection from the ObservableRangeCollection.
        public void RemoveRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            if (notificationMode != NotifyCollectionChangedAction.Remove && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Remove or Reset for RemoveRange.", "notificationMode");

            if (collection == null)
                return;

            CheckReentrancy();

            // Reset mode removes the first match of each item, raises only a Reset and returns,
            // without Count or Item[] events.
            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                foreach (var i in collection)
                    Items.Remove(i);

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                return;
            }

            var clearCount = Items.Count;
            // An input that is already an IList is used as it is; any other sequence is copied to
            // an array so it is enumerated only once.
            var itemsToRemove = collection as IList<T> ?? collection.ToArray();
            var removeIndex = 0;

            if (itemsToRemove != null)
            {
                {
                    // Where calls Items.Remove on each entry, so this loop both removes the first
                    // match and counts the successes in removeIndex.
                    foreach (var i in itemsToRemove.Where(i => Items.Remove(i)))
                    {
                        ++removeIndex;
                    }
                }
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            // Any successful removal changes Count and leads to a Reset: Items [a,b,c] with input
            // [b,x] removes b, removeIndex becomes 1, Count goes from 3 to 2, and Reset is raised.
            // The Remove branch runs only when nothing matched.
            if (clearCount != Count)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsToRemove, removeIndex));
            }
        }

        public void Replace(T item)
        {
            // The collection ends up holding just this one item, whatever it held before.
            ReplaceRange(new List<T> { item });
        }

        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            CheckReentrancy();

            // Recorded before clearing so the Count event below fires only on a change from empty
            // to non-empty; replacing 3 items with 5 raises none.
            var previouslyEmpty = Items.Count == 0;

            Items.Clear();

            var itemsAdded = AddArrange(collection);

            if (previouslyEmpty && Items.Count > 0)
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));

            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            // Always Reset, since the old and new contents may differ at any position.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Appends to Items without per-item events and returns the added items in the order the
        /// input yielded them, enumerating the input once.
        /// </summary>
        private List<T> AddArrange(IEnumerable<T> collection)
        {
            var itemsAdded = new List<T>();

            foreach (var i in collection)
            {
                Items.Add(i);
                itemsAdded.Add(i);
            }

            return itemsAdded;
        }

        #endregion Private Methods
    }

    public static class ObservableRangeCollectionExtensions
    {
        /// <summary>
        /// The ObservableCollection constructor copies the items, so later changes to the source
        /// sequence do not show up here.
        /// </summary>
        public static ObservableRangeCollection<T> ToObservableRange<T>(this IEnumerable<T> items) => new ObservableRangeCollection<T>(items);
    }
}
