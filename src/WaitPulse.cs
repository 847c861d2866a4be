using System.Threading;

namespace Utility
{
    /// <summary>
    /// A synchronization data structure based on Monitor.Wait() and Monitor.Pulse().
    /// </summary>
    public class WaitPulse
    {
        private readonly object _waitObject;
        /// <summary>
        /// Latches a pulse so one sent before a wait is not lost; read and written only under the
        /// monitor.
        /// </summary>
        private bool _eventRaised;

        /// <summary>
        /// Constructor for WaitPulse
        /// </summary>
        public WaitPulse()
        {
            _waitObject = new object();
        }

        /// <summary>
        /// Wait for pulse, infinitely if needed.
        /// </summary>
        public void Wait()
        {
            Monitor.Enter(_waitObject);

            // The loop guards against spurious wakeups and wakes aimed at other waiters.
            while (!_eventRaised)
            {
                Monitor.Wait(_waitObject);
            }
            // Consuming the flag makes each pulse release one wait.
            _eventRaised = false;

            Monitor.Exit(_waitObject);
        }

        /// <summary>
        /// Wait for pulse, up to specified timeout (in ms). Use -1 for infinite timeout, which is equivalent to Wait().
        /// </summary>
        /// <param name="timeout"></param>
        public bool Wait(int timeout)
        {
            bool eventRaised = true;

            Monitor.Enter(_waitObject);

            // A pending pulse returns true immediately without blocking.
            if (!_eventRaised)
            {
                // Zero returns at once; a negative timeout waits without limit. A pulse that lands
                // after the timeout but before the lock is taken back still counts.
                eventRaised = (timeout >= 0 ? Monitor.Wait(_waitObject, timeout) : Monitor.Wait(_waitObject)) || _eventRaised;
            }
            // Cleared on return, so each pulse releases one wait.
            _eventRaised = false;

            Monitor.Exit(_waitObject);

            return eventRaised;
        }

        /// <summary>
        /// Releases the blocked wait instruction, if there is one.
        /// </summary>
        public void Pulse()
        {
            Monitor.Enter(_waitObject);

            // The flag is set before Pulse so a waiter that wakes sees the signal.
            _eventRaised = true;

            Monitor.Pulse(_waitObject);

            Monitor.Exit(_waitObject);
        }
    }
}
