/*
 * Event arguments carrying a single UsbDevice, set once in the constructor and exposed read-only;
 * whatever is passed, including null, is stored unchanged.
 */
using System;

namespace Utility.IO
{
    public class UsbDeviceInsertedRemovedEventArgs : System.EventArgs
    {
        #region Fields

        private readonly UsbDevice _usbDevice;

        #endregion

        #region Constructors

        public UsbDeviceInsertedRemovedEventArgs(UsbDevice usbDevice)
        {
            _usbDevice = usbDevice;
        }

        #endregion

        #region Properties

        public UsbDevice UsbDevice => _usbDevice;

        #endregion
    }
}
