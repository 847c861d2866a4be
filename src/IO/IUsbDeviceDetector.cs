/*
 * Disposable detector bound to one vendor and product id, with typed insert and remove events,
 * public methods that invoke them, and checks for connected devices.
 */
using System;
using System.Collections.Generic;

namespace Utility.IO
{
    public interface IUsbDeviceDetector : IDisposable
    {
        event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceInserted;
        event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceRemoved;

        int VendorId { get; }

        int ProductId { get; }

        string VendorIdAsString { get; }

        string ProductIdAsString { get; }

        bool IsUsbDeviceConnected(UsbDevice usbDevice);

        void AddConnectedUsbDevices(List<UsbDevice> listOfUsbDevices);

        void InvokeUsbDeviceInserted(UsbDevice usbDevice);

        void InvokeUsbDeviceRemoved(UsbDevice usbDevice);
    }
}
