/*
 * Watches for one USB device, identified by vendor and product id, and finds the serial ports it
 * provides. A LibUsbDotNet device notifier reports arrivals and removals, which are filtered by
 * those ids and raised again as UsbDeviceInserted or UsbDeviceRemoved. Port lookups run WMI
 * queries against Win32_SerialPort for PNPDeviceIDs containing the "VID_xxxx&PID_xxxx" text built
 * in the constructor. Each query connects a new management scope on the local machine. The
 * constructor subscribes to the notifier and Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using LibUsbDotNet.DeviceNotify;

namespace Utility.IO
{
    public class UsbDetector : IUsbDetector
    {
        #region Fields

        private readonly ushort _vendorId;
        private readonly ushort _productId;
        private readonly string _vendorIdString;
        private readonly string _productIdString;
        private readonly IDeviceNotifier _notifier;

        #endregion

        #region Constructor

        public UsbDetector(ushort vendorId, ushort productId)
        {
            _vendorId = vendorId;
            _productId = productId;
            // The "x4" format gives four lowercase hex digits, so vendor id 0x0403 becomes
            // "VID_0403" and 255 becomes "VID_00ff".
            _vendorIdString = string.Format("VID_{0}", vendorId.ToString("x4"));
            _productIdString = string.Format("PID_{0}", productId.ToString("x4"));
            _notifier = DeviceNotifier.OpenDeviceNotifier();
            // Subscribing here means arrival and removal events are handled from construction
            // until Dispose.
            _notifier.OnDeviceNotify += OnDeviceNotify;
        }

        #endregion

        #region Event Handling

        public event EventHandler UsbDeviceInserted;
        public event EventHandler UsbDeviceRemoved;

        #endregion

        #region IUsbDetector

        public void Dispose()
        {
            _notifier.OnDeviceNotify -= OnDeviceNotify;
        }

        public List<string> GetComPortsForUsbDevice()
        {
            return GetComPorts();
        }

        public bool IsConnected()
        {
            return Poll();
        }

        public bool ComportMatchesDevice(string port)
        {
            return IsDevicePort(port);
        }

        #endregion

        #region Methods

        private void OnDeviceNotify(object sender, DeviceNotifyEventArgs e)
        {
            // Events with no Device, or from any other vendor/product pair, are dropped, and the
            // switch ignores every event type except arrival and completed removal.
            if (IsMatch(e))
            {
                switch (e.EventType)
                {
                    case EventType.DeviceArrival:
                        OnUsbDeviceInserted();
                        break;
                    case EventType.DeviceRemoveComplete:
                        OnUsbDeviceRemoved();
                        break;
                }
            }
        }

        private bool IsMatch(DeviceNotifyEventArgs args)
        {
            var device = args.Device;
            if (device != null)
            {
                if (device.IdVendor == _vendorId)
                {
                    return device.IdProduct == _productId;
                }
                return false;
            }
            return false;
        }

        private List<string> GetComPorts()
        {
            var scope = GetManagementScope(Environment.MachineName, Constants.WmiManagementPath);
            // This piece closes the LIKE pattern opened below, giving for example LIKE
            // '%VID_0403&PID_6001%', which matches the pair anywhere in the id.
            var data = string.Format(@"{0}&{1}%'", _vendorIdString, _productIdString);
            var path = string.Concat(@"SELECT PNPDeviceID FROM Win32_SerialPort WHERE PNPDeviceID LIKE '%", data);
            var query = new ObjectQuery(path);
            var ports = new List<string>();
            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                foreach (ManagementObject o in searcher.Get())
                {
                    var deviceId = o[Constants.PnpDeviceIdManagementObject].ToString();
                    if (deviceId.Contains(Constants.CommunicationPortString))
                    {
                        // This keeps the text that starts one character after the last occurrence
                        // of the port marker begins.
                        deviceId = deviceId.Substring(deviceId.LastIndexOf(Constants.CommunicationPortString, StringComparison.Ordinal) + 1);
                        deviceId = deviceId.Replace("&MI_02", string.Empty);
                        ports.Add(deviceId);
                    }
                }
            }
            // Returns an empty list when no serial port matches.
            return ports;
        }

        private bool IsDevicePort(string port)
        {
            var ports = SerialPort.GetPortNames().ToList();
            // A port must be both currently listed by the OS and among the device's WMI ports. The
            // comparison is exact and case-sensitive, and the WMI query is skipped if the first
            // check fails.
            return ports.Contains(port) && GetComPorts().Contains(port);
        }

        private bool Poll()
        {
            var scope = GetManagementScope(Environment.MachineName, Constants.WmiManagementPath);
            var data = string.Format(@"{0}&{1}%'", _vendorIdString, _productIdString);
            // This is the same filter as GetComPorts but without the port-marker check, so Poll
            // can return true while GetComPorts returns an empty list.
            var path = string.Concat(@"SELECT * FROM Win32_SerialPort WHERE PNPDeviceID LIKE '%", data);
            var query = new ObjectQuery(path);
            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                using (var managementObjects = searcher.Get())
                {
                    if (managementObjects.Count > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void OnUsbDeviceInserted()
        {
            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a null invocation.
            var handler = UsbDeviceInserted;
            if (handler == null) return;
            handler(this, new System.EventArgs());
        }

        private void OnUsbDeviceRemoved()
        {
            var handler = UsbDeviceRemoved;
            if (handler == null) return;
            handler(this, new System.EventArgs());
        }

        private ManagementScope GetManagementScope(string machineName, string path)
        {
            var options = new ConnectionOptions
            {
                Impersonation = ImpersonationLevel.Impersonate,
                Authentication = AuthenticationLevel.Default,
                EnablePrivileges = true
            };

            var scope = new ManagementScope
            {
                Path = new ManagementPath(string.Concat(@"\\", machineName, path)),
                Options = options
            };

            // Connect runs before the scope is returned, so its failures surface as exceptions out
            // of GetComPorts, IsDevicePort and Poll.
            scope.Connect();

            return scope;
        }

        #endregion
    }
}
