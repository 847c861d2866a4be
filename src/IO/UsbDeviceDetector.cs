/*
 * Watches USB plug and unplug notifications for one vendor and product id pair and keeps a
 * lock-guarded list of connected devices. The constructor opens a LibUsbDotNet device notifier and
 * subscribes to it. Each notification passes through the subclass's
 * IsVendorAndProductSpecificDevice filter. The subclass then adds or removes the device, and the
 * matching Inserted or Removed event is raised with the device it returned. AddConnectedUsbDevices
 * seeds the list with devices already present, and Dispose unsubscribes from the notifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibUsbDotNet.DeviceNotify;

namespace Utility.IO
{
    public abstract class UsbDeviceDetector : IUsbDeviceDetector, IDisposable
    {
        #region Variables

        private readonly ushort _vendorId;
        private readonly ushort _productId;
        private readonly IDeviceNotifier _notifier;
        /// <summary>
        /// IsUsbDeviceConnected and AddConnectedUsbDevices lock on this list object itself while
        /// they read or change it.
        /// </summary>
        private readonly List<UsbDevice> _listOfConnectedUsbDevices;

        #endregion

        /// <summary>
        /// Subclasses build the UsbDevice from the notification, record it in the list and return
        /// it; the return value is what the Inserted event carries.
        /// </summary>
        protected abstract UsbDevice AddUsbDeviceToListOfConnectedUsbDevices(DeviceNotifyEventArgs deviceNotifyEventArguments);
        /// <summary>
        /// The returned device becomes the argument of the Removed event.
        /// </summary>
        protected abstract UsbDevice RemoveUsbDeviceFromListOfConnectedUsbDevices(DeviceNotifyEventArgs deviceNotifyEventArguments);
        protected abstract bool UsbDeviceExistsInListOfConnectedUsbDevices(UsbDevice usbDevice);
        protected abstract bool IsVendorAndProductSpecificDevice(DeviceNotifyEventArgs deviceNotifyEventArguments);

        #region Public events

        public event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceInserted;
        public event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceRemoved;

        #endregion

        protected UsbDeviceDetector(ushort vendorId, ushort productId)
        {
            _vendorId = vendorId;
            _productId = productId;
            _listOfConnectedUsbDevices = new List<UsbDevice>();
            // One notifier is opened per detector, and its notifications reach this class through
            // the handler attached next.
            _notifier = DeviceNotifier.OpenDeviceNotifier();
            _notifier.OnDeviceNotify += Notifier_OnDeviceNotify;
        }

        #region Properties

        public int VendorId
        {
            get { return _vendorId; }
        }

        public int ProductId
        {
            get { return _productId; }
        }

        public string VendorIdAsString
        {
            get
            {
                return string.Format("0x{0}", _vendorId.ToString("X5"));
            }
        }

        public string ProductIdAsString
        {
            get
            {
                // Uses the same five-digit hex form as UsbDevice, so product id 255 gives
                // "0x000FF".
                return string.Format("0x{0}", _productId.ToString("X5"));
            }
        }

        protected List<UsbDevice> ListOfConnectedUsbDevices
        {
            get
            {
                // The lock covers only reading the reference; the list handed back is the live
                // one, not a copy.
                lock (_listOfConnectedUsbDevices)
                {
                    return _listOfConnectedUsbDevices;
                }
            }
        }

        #endregion

        #region IDisposable implementation

        public virtual void Dispose()
        {
            // After this, notifications no longer reach the list or the events.
            ReleaseUsbDeviceNotifier();
        }

        #endregion

        #region Public methods

        public bool IsUsbDeviceConnected(UsbDevice usbDevice)
        {
            ThrowArgumentExceptionOnNull(Constants.UsbDeviceParameterName, usbDevice);
            lock (_listOfConnectedUsbDevices)
            {
                // UsbDevice's own equality decides, so an equal but separate instance is connected too.
                return _listOfConnectedUsbDevices.Any(connectedUsbDevice => connectedUsbDevice.Equals(usbDevice));
            }
        }

        /// <summary>
        /// Each device is checked through the subclass's UsbDeviceExistsInListOfConnectedUsbDevices
        /// while the list is locked, so the check and the add happen together under one lock.
        /// </summary>
        public virtual void AddConnectedUsbDevices(List<UsbDevice> listOfUsbDevices)
        {
            lock (_listOfConnectedUsbDevices)
            {
                foreach (UsbDevice usbDevice in listOfUsbDevices)
                {
                    if (!UsbDeviceExistsInListOfConnectedUsbDevices(usbDevice))
                    {
                        _listOfConnectedUsbDevices.Add(usbDevice);
                    }
                }
            }
        }

        public void InvokeUsbDeviceInserted(UsbDevice usbDevice)
        {
            // Events are raised on the notifier's thread; the handler is read once, so one removed
            // on another thread meanwhile cannot leave a null to call.
            var handler = UsbDeviceInserted;
            if (handler != null)
            {
                handler(this, new UsbDeviceInsertedRemovedEventArgs(usbDevice));
            }
        }

        /// <summary>
        /// Reads the handler once, as InvokeUsbDeviceInserted does.
        /// </summary>
        public void InvokeUsbDeviceRemoved(UsbDevice usbDevice)
        {
            var handler = UsbDeviceRemoved;
            if (handler != null)
            {
                handler(this, new UsbDeviceInsertedRemovedEventArgs(usbDevice));
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Throws ArgumentNullException carrying the given parameter name when the value is null;
        /// otherwise returns without effect.
        /// </summary>
        protected void ThrowArgumentExceptionOnNull(string argumentName, object objectToCheckOnNull)
        {
            if (objectToCheckOnNull == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        #endregion

        #region Event handling

        private void Notifier_OnDeviceNotify(object sender, DeviceNotifyEventArgs deviceNotifyEventArguments)
        {
            // Notifications for other devices are dropped before any list change or event.
            if (IsVendorAndProductSpecificDevice(deviceNotifyEventArguments))
            {
                // Event types other than arrival and completed removal match no case and are
                // ignored.
                switch (deviceNotifyEventArguments.EventType)
                {
                    case EventType.DeviceArrival:
                        var insertedUsbDevice = AddUsbDeviceToListOfConnectedUsbDevices(deviceNotifyEventArguments);
                        InvokeUsbDeviceInserted(insertedUsbDevice);
                        break;
                    case EventType.DeviceRemoveComplete:
                        var removedUsbDevice = RemoveUsbDeviceFromListOfConnectedUsbDevices(deviceNotifyEventArguments);
                        InvokeUsbDeviceRemoved(removedUsbDevice);
                        break;
                }
            }
        }

        #endregion

        private void ReleaseUsbDeviceNotifier()
        {
            _notifier.OnDeviceNotify -= Notifier_OnDeviceNotify;
        }
    }
}
