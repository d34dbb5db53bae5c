/*
 * Unit tests for collection helpers: range additions with one change notification per call,
 * item-level observation of an ObservableCollection, distinct adds, dictionary merging and small
 * enumerable helpers. Each test builds its input inline and compares the whole resulting sequence,
 * so the order of items and notifications is part of what is checked.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using Extensions;
    using Xunit;

    public class CollectionTests
    {
        [Fact]
        public void AddRangeNotifiesOnceForWholeRange()
        {
            var collection = new RangeObservableCollection<int> { 1 };
            var changes = new List<NotifyCollectionChangedEventArgs>();

            // The subscription starts after the initializer added 1 and ends before the
            // assertions, so only the two AddRange calls are recorded.
            using (collection.ObserveCollectionChanges().Subscribe(changes.Add))
            {
                collection.AddRange(new List<int> { 2, 3 });
                collection.AddRange(Enumerable.Range(4, 2));
            }

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, collection);
            // Each change event must carry the whole added range as NewItems: two events, [2,3]
            // and [4,5], not four single-item events.
            Assert.Equal(new[] { new[] { 2, 3 }, new[] { 4, 5 } }, changes.Select(change => change.NewItems.Cast<int>()));
        }

        [Fact]
        public void ObserveItemsReportsNewAndOld()
        {
            var collection = new ObservableCollection<string> { "a" };
            var statuses = new List<ItemStatus<string>>();

            using (collection.ObserveItems<string, ObservableCollection<string>>().Subscribe(statuses.Add))
            {
                collection.Add("b");
                // Replacing index 0 must report the new item "c" before the old item "a", after
                // the earlier "b" addition.
                collection[0] = "c";
            }

            Assert.Equal(
                new[] { ("b", ChangeType.New), ("c", ChangeType.New), ("a", ChangeType.Old) },
                statuses.Select(status => (status.Item, status.Change)));
        }

        [Fact]
        public void AddDistinctAddsOnlyMissingItems()
        {
            var items = new List<int> { 1 };

            Assert.False(items.AddDistinct(1));
            Assert.True(items.AddDistinct(2));
            Assert.Equal(new[] { 1, 2 }, items);
        }

        [Fact]
        public void MergeOverridesOnlyWhenAsked()
        {
            var into = new Dictionary<string, object> { ["a"] = 1, ["b"] = 2 };
            var from = new Dictionary<string, int> { ["b"] = 20, ["c"] = 30 };

            // Without override, the existing key b keeps 2 and only the missing key c is copied;
            // the int values land in an object-valued dictionary.
            into.Merge(from);
            Assert.Equal(new Dictionary<string, object> { ["a"] = 1, ["b"] = 2, ["c"] = 30 }, into);

            into.Merge(from, @override: true);
            Assert.Equal(20, into["b"]);
        }

        [Fact]
        public void EnumerableHelpers()
        {
            var visited = new List<string>();
            // The second delegate runs between elements, not after the last one, giving a, |, b,
            // |, c.
            new[] { "a", "b", "c" }.ForEach(visited.Add, () => visited.Add("|"));

            Assert.Equal(new[] { "a", "|", "b", "|", "c" }, visited);
            Assert.True(((int[])null).IsNullOrEmpty());
            Assert.True(new int[0].IsNullOrEmpty());
            Assert.True(new[] { 1 }.IsNotNullOrEmpty());
            Assert.Equal(new[] { 1, 2, 1, 2 }, new[] { 1, 2 }.Repeat(2));
            // The shorter first sequence is padded with null, so here the pair count follows the
            // longer sequence: ("a", 1) then (null, 2).
            Assert.Equal(new[] { ("a", (int?)1), (null, 2) }, new[] { "a" }.ZipWithDefault(new int?[] { 1, 2 }));
            Assert.Equal("1, 2", new[] { 1, 2 }.Join(", "));
        }
    }
}
