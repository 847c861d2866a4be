/*
 * Adds COM port queries: the ports in use by connected devices and the serial number behind a
 * port.
 */
using System.Collections.Generic;

namespace Utility.IO
{
    public interface IZigbeeUsbDeviceDetector : IUsbDeviceDetector
    {
        bool IsComportInUseByUsbDevices(string comPort);

        List<string> GetListOfComPortsInUseByConnectedUsbDevices();

        string GetSerialNumberOfUsbDeviceByComPort(string comPort);
    }
}
