/*
 * Checks the types in Utility.Types: version equality, the cancellation token's change event, the
 * change counts of the observable dictionary and list, and the nested queue's drain order and
 * emptied notices. It also checks the conversion of polar coordinates to decimal degrees and
 * progress reporting.
 */
using System;
using System.Collections.Generic;
using Utility.Types;
using Xunit;

namespace Utility.Tests
{
    public class TypesTests
    {
        [Fact]
        public void SimpleVersionsAreEqualPartByPart()
        {
            Assert.True(new SimpleVersion(1, 2, 3, 4).Equals(new SimpleVersion(1, 2, 3, 4)));
            Assert.False(new SimpleVersion(1, 2, 3, 4).Equals(new SimpleVersion(1, 2, 4, 4)));
            // Equals(null) returns false instead of throwing.
            Assert.False(new SimpleVersion(1, 2, 3, 4).Equals(null));
        }

        [Fact]
        public void CancellationTokenTellsOfRealChangesOnly()
        {
            var token = new CancellationToken();
            var changes = 0;
            token.ValueChanged += (sender, e) => changes++;
            // Setting the same value twice raises only one event; only a real change counts, so
            // the assignment of false makes the count two.
            token.IsCancellationRequested = true;
            token.IsCancellationRequested = true;
            Assert.Equal(1, changes);
            token.IsCancellationRequested = false;
            Assert.Equal(2, changes);
        }

        [Fact]
        public void NestedQueueDrainsSubQueuesInOrder()
        {
            var queue = new NestedQueue<string, int>();
            var emptied = new List<string>();
            queue.SubQueueBecameEmpty += (sender, e) => emptied.Add(e.SubQueueTag);
            queue.EnqueueSubQueue("a", new List<int> { 1, 2 });
            queue.EnqueueSingle("b", 3);
            // 4 joins the existing sub-queue a after a's items and ahead of b's 3. Each sub-queue
            // drains fully, in the order it was first enqueued.
            queue.EnqueueSingleToExistingSubQueue("a", 4);

            Assert.Equal(1, queue.Peek());
            Assert.Equal(new[] { 1, 2, 4 }, new[] { queue.Dequeue(), queue.Dequeue(), queue.Dequeue() });
            // SubQueueBecameEmpty fires with the tag when a sub-queue's last item leaves: a after
            // 4, and b after 3.
            Assert.Equal(new[] { "a" }, emptied);
            Assert.Equal(3, queue.Dequeue());
            Assert.Equal(new[] { "a", "b" }, emptied);
            Assert.True(queue.IsEmpty);

            Assert.Throws<KeyNotFoundException>(() => queue.EnqueueSingleToExistingSubQueue("missing", 5));
            // An empty list, a null list and adding to an unknown tag are all refused.
            Assert.Throws<ArgumentException>(() => queue.EnqueueSubQueue("c", new List<int>()));
            Assert.Throws<ArgumentNullException>(() => queue.EnqueueSubQueue("c", null));
        }

        [Fact]
        public void ObservableDictionaryTellsOfEachChange()
        {
            var dictionary = new ObservableDictionary<string, int>();
            var changes = 0;
            dictionary.DictionaryChanged += (sender, e) => changes++;
            dictionary.Add("a", 1);
            dictionary["b"] = 2;
            // Rewriting b with the same value still counts, so Add plus two sets give 3, and the
            // failed removals add nothing. Remove and Clear then bring the count to 5.
            dictionary["b"] = 2;
            Assert.False(dictionary.Remove(new KeyValuePair<string, int>("a", 9)));
            Assert.False(dictionary.Remove("missing"));
            Assert.Equal(3, changes);
            Assert.True(dictionary.Remove("a"));
            dictionary.Clear();
            Assert.Equal(5, changes);
            Assert.Throws<KeyNotFoundException>(() => dictionary["a"]);
        }

        [Fact]
        public void ObservableListTellsOfEachChange()
        {
            var list = new ObservableList<int>();
            var changes = 0;
            list.ListChanged += (sender, e) => changes++;
            list.Add(1);
            list.Insert(0, 2);
            // Add, Insert and the indexer count once each and the missed Remove does not, giving
            // 3. RemoveAt, the successful Remove and Clear then make 6.
            list[1] = 3;
            Assert.False(list.Remove(9));
            Assert.Equal(3, changes);
            Assert.Equal(new[] { 2, 3 }, list);
            list.RemoveAt(0);
            Assert.True(list.Remove(3));
            list.Clear();
            Assert.Equal(6, changes);
        }

        [Fact]
        public void PolarCoordinateBecomesDecimalDegrees()
        {
            Assert.Equal(10.5m, new PolarCoordinate(10, 30, 0).ToSingleDecimal());
            // With -10° 30' 36", 30/60 = 0.5 and 36/3600 = 0.01 give 10.51, and the minus sign of
            // the degrees applies to the whole value. Negative minutes or seconds throw instead.
            Assert.Equal(-10.51m, new PolarCoordinate(-10, 30, 36).ToSingleDecimal());
            Assert.Throws<InvalidOperationException>(() => new PolarCoordinate(10, -1, 0).ToSingleDecimal());
            Assert.Throws<InvalidOperationException>(() => new PolarCoordinate(10, 0, -1).ToSingleDecimal());
        }

        [Fact]
        public void ProgressReachesHandlerAndEvent()
        {
            var handled = 0;
            var raised = 0;
            var progress = new Types.Progress<int>(value => handled = value);
            progress.ProgressChanged += (sender, e) => raised = e.Progress;
            ((IProgress<int>)progress).Report(5);
            Assert.Equal(5, handled);
            Assert.Equal(5, raised);
            Assert.Throws<ArgumentException>(() => new Types.Progress<int>(null));
        }
    }
}
