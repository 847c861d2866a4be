/*
 * Disposable USB detector with untyped insert and remove events and queries about the COM ports of
 * its device.
 */
using System;
using System.Collections.Generic;

namespace Utility.IO
{
    public interface IUsbDetector : IDisposable
    {
        event EventHandler UsbDeviceInserted;
        event EventHandler UsbDeviceRemoved;

        List<string> GetComPortsForUsbDevice();

        bool IsConnected();

        bool ComportMatchesDevice(string port);
    }
}
