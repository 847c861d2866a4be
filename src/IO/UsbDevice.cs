/*
 * Holds one USB device's vendor id, product id, serial number and name. The ids are fixed at
 * construction, while the serial number and name stay settable. Equality looks only at the two ids
 * and the serial number, so two devices with different names still match.
 */
using System;

namespace Utility.IO
{
    public class UsbDevice : IEquatable<UsbDevice>
    {
        private readonly int _vendorId;
        private readonly int _productId;
        private string _serialNumber;
        private string _name;

        public UsbDevice(int vendorId, int productId, string serialNumber, string name)
        {
            _vendorId = vendorId;
            _productId = productId;
            _serialNumber = serialNumber;
            _name = name;
        }

        public int VendorId
        {
            get { return _vendorId; }
        }

        public string VendorIdAsString
        {
            // X5 pads to five upper-case hex digits, so vendor id 4660 gives "0x01234".
            get { return string.Format("0x{0}", _vendorId.ToString("X5")); }
        }

        public int ProductId
        {
            get { return _productId; }
        }

        public string ProductIdAsString
        {
            get { return string.Format("0x{0}", _productId.ToString("X5")); }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            // Changing the serial number changes which devices this instance equals.
            set { _serialNumber = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Equals(int vendorId, int productId, string serialNumber)
        {
            // Serial numbers compare without regard to case; a missing serial number equals only
            // another missing one.
            return _vendorId == vendorId && _productId == productId && string.Equals(_serialNumber, serialNumber, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Passes to the three-value overload, so the name plays no part in the comparison.
        /// </summary>
        public bool Equals(UsbDevice other)
        {
            return Equals(other.VendorId, other.ProductId, other.SerialNumber);
        }
    }
}
