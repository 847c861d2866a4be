namespace Utility.IO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;
    using System.Security.Permissions;
    using System.Threading;
    using LibUsbDotNet.DeviceNotify;
    using LibUsbDotNet.DeviceNotify.Info;
    using LibUsbDotNet.Main;

    /// <summary>
    ///     Detects zigbee usb devices
    /// </summary>
    public class ZigbeeUsbDeviceDetector : UsbDeviceDetector, IZigbeeUsbDeviceDetector
    {
        private const string Backslash = @"\";

        private const string QueryStringFragmentUsedToFilteringBasedOnDeviceId = "SELECT * FROM Win32_SerialPort WHERE PNPDeviceID LIKE ";

        /// <summary>
        ///     Constructor for ZigbeeUsbDeviceDetector
        /// </summary>
        /// <param name="vendorId">Vendor Id of a device</param>
        /// <param name="productId">Product Id of a device</param>
        public ZigbeeUsbDeviceDetector(ushort vendorId, ushort productId) : base(vendorId, productId)
        {
        }

        /// <summary>
        ///     Determines whether a connected usb device is registered at a passed com
        ///     port number
        /// </summary>
        /// <param name="comPort">Com port number</param>
        /// <returns>True if a usb device is registered at a passed com port, else false</returns>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        public bool IsComportInUseByUsbDevices(string comPort)
        {
            ThrowArgumentExceptionOnNull(Constants.ComPortParameterName, comPort);

            List<UsbDevice> usbDevices = ListOfConnectedUsbDevices;

            // The list instance itself is the lock object, so every reader or writer of
            // ListOfConnectedUsbDevices must lock this same instance to see a consistent list.
            lock (usbDevices)
            {
                // A device whose ComPorts are still being filled in on the thread pool may not
                // match yet, so a freshly attached unit can briefly report false here.
                return
                    (from ZigbeeUsbDevice usbDevice in ListOfConnectedUsbDevices
                     where usbDevice.ComPorts != null && usbDevice.ComPorts.Contains(comPort)
                     select comPort).Any();
            }
        }

        /// <summary>
        ///     Deterimines the list of com port strings of connected devices with help of Wmi Queries
        /// </summary>
        /// <returns>List of com port strings</returns>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        public List<string> GetListOfComPortsInUseByConnectedUsbDevices()
        {
            // This runs a fresh WMI query filtered by this detector's vendor and product id, so
            // the result reflects the machine's state now, not the cached device list.
            return GetListOfComPortsOfConnectedUsbDevice(CreateWmiUsbDeviceSearchQueryObject()).ToList();
        }

        /// <summary>
        ///     Retrieves serial number of usb device registered at supplied comport
        /// </summary>
        /// <param name="comPort">Comport number</param>
        /// <returns>Serial number of usb device</returns>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        public string GetSerialNumberOfUsbDeviceByComPort(string comPort)
        {
            ThrowArgumentExceptionOnNull(Constants.ComPortParameterName, comPort);

            // The result stays empty when no WMI entry's PnP device id ends in the port.
            string result = string.Empty;
            ObjectQuery searchQueryObject = CreateWmiUsbDeviceSearchQueryObject();
            ManagementScope managementScope = CreateWmiManagementScopeObject(Environment.MachineName, Constants.WmiManagementPath);

            // The using block disposes the searcher and its WMI resources even when a device
            // property throws.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, searchQueryObject))
            {
                // The port is the last segment of the PnP device id, as in
                // GetListOfComPortsOfConnectedUsbDevice, so COM1 does not match COM10.
                foreach (ManagementObject device in searcher.Get())
                {
                    string pnpDeviceId = device[Constants.PnpDeviceIdManagementObject].ToString();

                    if (pnpDeviceId.EndsWith(Constants.CommunicationPortString + comPort, StringComparison.Ordinal))
                    {
                        string deviceName = device[Constants.CaptionManagementObject].ToString();

                        // LastIndexOf returns -1 when the caption has no ClosingBrace, which
                        // changes how many characters the next line removes.
                        int lastIndex = deviceName.LastIndexOf(Constants.ClosingBrace);

                        // Characters from StartIndex up to the last ClosingBrace position plus One
                        // are cut off, and the remaining tail of the caption is returned.
                        result = deviceName.Remove(Constants.StartIndex, lastIndex + Constants.One);
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Adds a list of connected usb devices to a connected usb devices list
        /// </summary>
        /// <param name="listOfUsbDevices">List of connected usb devices</param>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        public override void AddConnectedUsbDevices(List<UsbDevice> listOfUsbDevices)
        {
            List<UsbDevice> usbDevices = ListOfConnectedUsbDevices;

            // Both the duplicate check and the Add happen under one lock, so two concurrent
            // arrivals of the same device cannot both be added.
            lock (usbDevices)
            {
                foreach (UsbDevice usbDevice in listOfUsbDevices)
                {
                    // The cast throws InvalidCastException if a caller passes a UsbDevice that
                    // is not a ZigbeeUsbDevice.
                    ZigbeeUsbDevice zigbeeUsbDevice = (ZigbeeUsbDevice)usbDevice;

                    // Duplicates are skipped silently, so reporting the same device twice is
                    // harmless.
                    if (UsbDeviceExistsInListOfConnectedUsbDevices(zigbeeUsbDevice))
                    {
                        continue;
                    }

                    ListOfConnectedUsbDevices.Add(zigbeeUsbDevice);

                    // The WMI lookup is slow, so it runs off the lock and off the caller's
                    // thread. The device is already in the list before ComPorts is assigned.
                    // When WMI cannot be reached the device is listed with no ports, since an
                    // exception here would end the process.
                    ThreadPool.QueueUserWorkItem(
                        n =>
                        {
                            try
                            {
                                zigbeeUsbDevice.ComPorts = GetListOfComPortsOfConnectedUsbDevice(zigbeeUsbDevice);
                            }
                            catch (ManagementException)
                            {
                                zigbeeUsbDevice.ComPorts = new List<string>();
                            }
                            catch (UnauthorizedAccessException)
                            {
                                zigbeeUsbDevice.ComPorts = new List<string>();
                            }
                        });
                }
            }
        }

        /// <summary>
        ///     Adds a usb device which was connected recently.
        /// </summary>
        /// <param name="deviceNotifyEventArguments">A device notify event argument which was received by the usb device detector</param>
        /// <returns>An attached usb device</returns>
        /// <exception cref="ArgumentException">
        ///     If supplied variable <paramref name="deviceNotifyEventArguments" /> is null
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        protected override UsbDevice AddUsbDeviceToListOfConnectedUsbDevices(
            DeviceNotifyEventArgs deviceNotifyEventArguments)
        {
            // This is called from the device-notify path, so null arguments throw before any list
            // change.
            ThrowArgumentExceptionOnNull(
                Constants.DeviceNotifyEventArguments,
                deviceNotifyEventArguments);

            ZigbeeUsbDevice result = CreateZigbeeUsbDeviceFromDeviceNotifyEventArgs(
                deviceNotifyEventArguments);

            // This goes through the shared add path so the duplicate check and the background port
            // lookup apply to notified devices too.
            AddConnectedUsbDevices(
                new List<UsbDevice>
                {
                    result
                });

            return result;
        }

        /// <summary>
        ///     Removes a usb device from a list of connected usb devices.
        /// </summary>
        /// <param name="deviceNotifyEventArguments">Device notify event arguments of a usb device which was disconnected recently</param>
        /// <returns>Returns a usb device which was removed from a list of connected devices if available, else null</returns>
        /// <exception cref="ArgumentException">
        ///     If supplied variable <paramref name="deviceNotifyEventArguments" /> is null
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        protected override UsbDevice RemoveUsbDeviceFromListOfConnectedUsbDevices(
            DeviceNotifyEventArgs deviceNotifyEventArguments)
        {
            ThrowArgumentExceptionOnNull(
                Constants.DeviceNotifyEventArguments,
                deviceNotifyEventArguments);

            List<UsbDevice> usbDevices = ListOfConnectedUsbDevices;

            // Removal is matched by serial number only, not by vendor or product id.
            lock (usbDevices)
            {
                foreach (UsbDevice usbDevice in ListOfConnectedUsbDevices)
                {
                    ZigbeeUsbDevice zigbeeUsbDevice = (ZigbeeUsbDevice)usbDevice;

                    // A device without a serial number matches a notice without one.
                    if (!string.Equals(zigbeeUsbDevice.SerialNumber, deviceNotifyEventArguments.Device.SerialNumber))
                    {
                        continue;
                    }

                    // Changing the list inside foreach is safe only because the method returns
                    // right after, before the enumerator moves on. Only the first device with
                    // a matching serial is removed.
                    ListOfConnectedUsbDevices.Remove(zigbeeUsbDevice);

                    return zigbeeUsbDevice;
                }
            }

            // Null means no listed device carried the notified serial number.
            return null;
        }

        /// <summary>
        ///     Determines that the supplied usb device exists in the list of connected usb devices by using an equality comparison.
        /// </summary>
        /// <param name="usbDevice">Usb device</param>
        /// <returns>True if device exist, else false</returns>
        /// <exception cref="ArgumentException">
        ///     If <paramref name="usbDevice" /> is null
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        protected override bool UsbDeviceExistsInListOfConnectedUsbDevices(UsbDevice usbDevice)
        {
            ThrowArgumentExceptionOnNull(Constants.UsbDeviceParameterName, usbDevice);

            List<UsbDevice> usbDevices = ListOfConnectedUsbDevices;

            lock (usbDevices)
            {
                // Presence depends on ZigbeeUsbDevice.Equals, not on reference identity. The Cast
                // throws if the list holds any other UsbDevice type.
                return ListOfConnectedUsbDevices.Cast<ZigbeeUsbDevice>().Any(usbDev => usbDev.Equals(usbDevice));
            }
        }

        /// <summary>
        ///     Determines if conncected usb device matches with user available details
        /// </summary>
        /// <param name="deviceNotifyEventArguments">Event arguments of a device notify</param>
        /// <returns>True if Vendor Id and Product Id of a connected device do match, else false</returns>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        protected override bool IsVendorAndProductSpecificDevice(DeviceNotifyEventArgs deviceNotifyEventArguments)
        {
            ThrowArgumentExceptionOnNull(
                Constants.DeviceNotifyEventArguments,
                deviceNotifyEventArguments);

            IUsbDeviceNotifyInfo info = deviceNotifyEventArguments.Device;

            // A notification without device info is treated as not ours rather than as an error.
            if (info == null)
            {
                return false;
            }

            // A device qualifies only when both the vendor id and the product id match this
            // detector's values.
            if (info.IdVendor == VendorId)
            {
                return info.IdProduct == ProductId;
            }

            return false;
        }

        /// <summary>
        ///     Creates a zigbee usb device from device notify event arguments
        /// </summary>
        /// <param name="deviceNotifyEventArguments">Device notify event arguments</param>
        /// <returns>Zigbee usb device object</returns>
        /// <exception cref="ArgumentException">
        ///     If <paramref name="deviceNotifyEventArguments" /> is null
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        private ZigbeeUsbDevice CreateZigbeeUsbDeviceFromDeviceNotifyEventArgs(DeviceNotifyEventArgs deviceNotifyEventArguments)
        {
            ThrowArgumentExceptionOnNull(
                Constants.DeviceNotifyEventArguments,
                deviceNotifyEventArguments);

            // The ids are narrowed to ushort, so any bits above 16 are dropped.
            return new ZigbeeUsbDevice(
                (ushort)deviceNotifyEventArguments.Device.IdVendor,
                (ushort)deviceNotifyEventArguments.Device.IdProduct,
                deviceNotifyEventArguments.Device.SerialNumber,
                deviceNotifyEventArguments.Device.Name);
        }

        /// <summary>
        ///     Determines a list of com port strings of a per device using a Wmi query
        /// </summary>
        /// <param name="usbDevice">Usb device i.e. Zigbee usb device</param>
        /// <returns>List of com ports</returns>
        /// <exception cref="ArgumentException">
        ///     If <paramref name="usbDevice" /> is null
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        private List<string> GetListOfComPortsOfConnectedUsbDevice(ZigbeeUsbDevice usbDevice)
        {
            ThrowArgumentExceptionOnNull(Constants.UsbDeviceParameterName, usbDevice);

            // The query is filtered by vendor id, product id and serial number, so only this one
            // unit's ports are returned.
            return GetListOfComPortsOfConnectedUsbDevice(CreateWmiUsbDeviceSearchQueryObject(usbDevice)).ToList();
        }

        /// <summary>
        ///     Determines a list of comports based on a wmi search query object
        /// </summary>
        /// <param name="usbDeviceSearchQueryObject">Wmi search query object</param>
        /// <returns>List of comports</returns>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        private IEnumerable<string> GetListOfComPortsOfConnectedUsbDevice(ObjectQuery usbDeviceSearchQueryObject)
        {
            ManagementScope managementScope = CreateWmiManagementScopeObject(Environment.MachineName, Constants.WmiManagementPath);

            List<string> result = new List<string>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, usbDeviceSearchQueryObject))
            {
                foreach (ManagementObject device in searcher.Get())
                {
                    string pnpDeviceId = device[Constants.PnpDeviceIdManagementObject].ToString();

                    // Entries whose PnP device id lacks CommunicationPortString are skipped, so
                    // the list can be empty.
                    if (pnpDeviceId.Contains(Constants.CommunicationPortString))
                    {
                        // Only the text after the last occurrence of CommunicationPortString,
                        // shifted by One, is kept, and backslashes are then stripped from it.
                        pnpDeviceId = pnpDeviceId
                            .Substring(pnpDeviceId.LastIndexOf(
                                Constants.CommunicationPortString,
                                StringComparison.Ordinal) + Constants.One);

                        pnpDeviceId = pnpDeviceId.Replace(Backslash, string.Empty);

                        result.Add(pnpDeviceId);
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Determines a search query object for a given Zigbee usb device
        /// </summary>
        /// <param name="usbDevice">A Zigbee usb device</param>
        /// <returns>A wmi search query object</returns>
        /// <exception cref="ArgumentException">
        ///     If <paramref name="usbDevice" /> is null
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        private ObjectQuery CreateWmiUsbDeviceSearchQueryObject(ZigbeeUsbDevice usbDevice)
        {
            ThrowArgumentExceptionOnNull(Constants.UsbDeviceParameterName, usbDevice);

            string usbDeviceId = string.Format(
                Constants.WmiSearchQueryPnpIdStringFormat,
                usbDevice.VendorIdAsString,
                usbDevice.ProductIdAsString,
                usbDevice.SerialNumber);

            // The formatted id is appended straight into the WQL text, so its characters become
            // part of the query.
            string usbDeviceSearchQuery = QueryStringFragmentUsedToFilteringBasedOnDeviceId + usbDeviceId;

            return new ObjectQuery(usbDeviceSearchQuery);
        }

        /// <summary>
        ///     Determines a search query object based on a Zigbee usb device vendor id and
        ///     product Id.
        /// </summary>
        /// <returns>A wmi search query object</returns>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        private ObjectQuery CreateWmiUsbDeviceSearchQueryObject()
        {
            string usbDeviceId = string.Format(
                Constants.WmiSearchQueryVendorAndProductIdStringFormat,
                VendorIdAsString,
                ProductIdAsString);

            string usbDeviceSearchQuery = QueryStringFragmentUsedToFilteringBasedOnDeviceId + usbDeviceId;

            return new ObjectQuery(usbDeviceSearchQuery);
        }

        /// <summary>
        ///     Creates a wmi management scope object
        /// </summary>
        /// <param name="machineName">Local machine name</param>
        /// <param name="path">Path to wmi object</param>
        /// <returns>Wmi management scope</returns>
        /// <exception cref="ArgumentException">
        ///     If any one or more of the variables <paramref name="machineName" /> or <paramref name="path" /> is either
        ///     null or empty string.
        /// </exception>
        [PermissionSet(SecurityAction.Demand, Unrestricted = true)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private ManagementScope CreateWmiManagementScopeObject(string machineName, string path)
        {
            ThrowArgumentExceptionOnNull(machineName, path);

            // Impersonation with privileges enabled lets the query run under the caller's
            // identity.
            ConnectionOptions options = new ConnectionOptions
            {
                Impersonation = ImpersonationLevel.Impersonate,
                Authentication = AuthenticationLevel.Default,
                EnablePrivileges = true
            };

            // Builds a path of the form \\machine followed by path.
            ManagementScope scope = new ManagementScope
            {
                Path = new ManagementPath(Backslash + Backslash + machineName + path),

                Options = options
            };

            // Connect throws ManagementException or UnauthorizedAccessException when WMI is
            // unreachable. A new scope is connected on every call.
            scope.Connect();

            return scope;
        }
    }
}
