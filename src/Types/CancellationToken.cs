using System;
using System.Linq;
using System.Threading;

namespace Utility.Types
{
    /// <summary>
    /// Class CancellationToken that represents a cancellation token that can be set from anywhere, including background threads.
    /// </summary>
    public class CancellationToken
    {
        /// <summary>
        /// EventHandler ValueChanged that is triggered when the value of the CancellationToken is changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Class constructor for CancellationToken
        /// </summary>
        public CancellationToken()
        {
            // Uses the property setter, but the value does not change, so ValueChanged is not
            // raised here.
            IsCancellationRequested = false;
        }

        private bool _isCancellationRequested = false;
        /// <summary>
        /// Property IsCancellationRequested containing the value of the CancellationToken
        /// </summary>
        public bool IsCancellationRequested
        {
            get
            {
                return _isCancellationRequested;
            }
            set
            {
                bool bOldValue = _isCancellationRequested;
                _isCancellationRequested = value;
                // Listeners are told only of real changes; setting the same value twice raises the
                // event once.
                if (_isCancellationRequested != bOldValue)
                {
                    // Copying the delegate first means an unsubscribe on another thread cannot
                    // null it between the check and the call. The handlers run on whichever thread
                    // set the value.
                    EventHandler eventHandler = ValueChanged;
                    if (eventHandler != null)
                    {
                        eventHandler(this, new System.EventArgs());
                    }
                }
            }
        }
    }
}
