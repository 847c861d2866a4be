namespace Utility.IO
{
    /// <summary>
    /// Argument names and WMI query parts used by the USB device detectors.
    /// </summary>
    internal static class Constants
    {
        internal const string DeviceNotifyEventArguments = "deviceNotifyEventArguments";
        internal const string UsbDeviceParameterName = "usbDevice";
        internal const string ComPortParameterName = "comPort";

        internal const string WmiManagementPath = @"\root\CIMV2";
        internal const string PnpDeviceIdManagementObject = "PNPDeviceID";
        internal const string CaptionManagementObject = "Caption";

        /// <summary>
        /// The COM port is the last segment of a PNPDeviceID.
        /// </summary>
        internal const string CommunicationPortString = @"\";

        /// <summary>
        /// The serial number follows the last closing brace of a Caption.
        /// </summary>
        internal const char ClosingBrace = ')';
        internal const int StartIndex = 0;
        internal const int One = 1;

        internal const string WmiSearchQueryVendorAndProductIdStringFormat = "'%{0}%{1}%'";
        internal const string WmiSearchQueryPnpIdStringFormat = "'%{0}%{1}%{2}%'";
    }
}
