/*
 * A UsbDevice with a settable list of COM port names; it stays null until assigned, and Equals
 * defers to base equality without comparing ComPorts.
 */
using System;
using System.Collections.Generic;

namespace Utility.IO
{
    public class ZigbeeUsbDevice : UsbDevice, IEquatable<ZigbeeUsbDevice>
    {
        public ZigbeeUsbDevice(int vendorId, int productId, string serialNumber, string name)
            : base(vendorId, productId, serialNumber, name)
        {
        }

        public List<string> ComPorts { get; set; }

        public bool Equals(ZigbeeUsbDevice other)
        {
            return base.Equals(other);
        }
    }
}
