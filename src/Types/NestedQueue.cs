using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility.Types {

  public class NestedQueue<TTag, TItem> {
    readonly Queue<KeyValuePair<TTag, Queue<TItem>>> _queue;

    public NestedQueue()
      => _queue = new Queue<KeyValuePair<TTag, Queue<TItem>>>();


    public event EventHandler<SubQueueBecameEmptyEventArgs<TTag>> 
    SubQueueBecameEmpty;


    public bool IsEmpty => _queue.Any() is false;


    /// <summary> Returns the proceeding queue item without modifying the queue </summary>
    public TItem Peek() {
      var nextSubQueue = _queue.Peek();       // Grab, but don't Dequeue
      var nextItems = nextSubQueue.Value;     // Selecting the Queue<TItem>

      return nextItems.Peek();                // Peek the proceeding item
    }


    /// <summary> Enqueues a single I and T as a new cluster </summary>
    public void EnqueueSingle(TTag tag, TItem item) {
      var newSubQueue = new Queue<TItem>();

      newSubQueue.Enqueue(item);

      _queue.Enqueue(new KeyValuePair<TTag, Queue<TItem>>(tag, newSubQueue));
    }

    public void EnqueueSingleToExistingSubQueue(TTag tag, TItem item) {

      // The match is by the tag's Equals. A missing tag makes Value null, so this throws
      // KeyNotFoundException. Two sub-queues with the same tag make SingleOrDefault throw
      // InvalidOperationException.
      var subqueue = 
        _queue.SingleOrDefault(x => x.Key.Equals(tag))
              .Value
        ?? throw new KeyNotFoundException("Attempted to enqueued to passed subqueue but it wasn't found.");
      
      subqueue.Enqueue(item);
    }


    /// <summary> Enqueues a new task set as a new cluster </summary>
    public void EnqueueSubQueue(TTag tag, List<TItem> items) {
      // An empty list is refused, so every stored sub-queue holds at least one item until its last
      // item is dequeued.
      if (items is null) throw new ArgumentNullException();

      if (items.Any() is false) throw new ArgumentException();

      var subQueue = new Queue<TItem>(items);

      _queue.Enqueue(new KeyValuePair<TTag, Queue<TItem>>(tag, subQueue));
    }

    public TItem Dequeue() {
      // Peek and Dequeue throw InvalidOperationException when the outer queue is empty; check
      // IsEmpty first.
      var nextSubQueue =_queue.Peek();        // Grab, but don't Dequeue
      var subQueueTag = nextSubQueue.Key;     // Selecting the KVP's key (TTag)
      var nextItems = nextSubQueue.Value;     // Selecting the Queue<TItem>

      var nextBatch = nextItems.Dequeue();    // Dequeue the next item

      // The drained sub-queue is removed before the event is raised, so handlers already see it
      // gone. Example: tag A holding two items raises the event on the second Dequeue only.
      if (nextItems.Any() is false) {         // If the subqueue is empty,
        _queue.Dequeue();                     // Dequeue the entire sub queue
        OnSubQueueEmpty(subQueueTag);         // and fire the current event
      }

      return nextBatch;                       // Return the dequeued item
    }


    void OnSubQueueEmpty(TTag subQueueTag)
      => SubQueueBecameEmpty?.Invoke(this,
                                     new SubQueueBecameEmptyEventArgs<TTag>
                                     (subQueueTag));

  } // class

  public class SubQueueBecameEmptyEventArgs<TTag> : System.EventArgs {
    public SubQueueBecameEmptyEventArgs(TTag subQueueTag) 
      => SubQueueTag = subQueueTag;

    /// <summary> Represents the subqueue tag (as declared in the class) </summary>
    public TTag SubQueueTag { get; private set; }
  }

} // namespace
