// Part of the LibUsbDotNet replacement: polls a sysfs-style folder of USB devices and reports
// each device folder that comes or goes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using LibUsbDotNet.DeviceNotify;
using LibUsbDotNet.Main;

namespace LibUsbDotNet.LudnMonoLibUsb
{
    internal class SysfsDeviceNotifier : IDeviceNotifier
    {
        private const int PollMilliseconds = 250;

        private readonly string _folder;
        private readonly object _sync = new object();
        private Dictionary<string, UsbDeviceNotifyInfo> _devices;
        // Held so the polling timer lives as long as the notifier.
        private readonly Timer _timer;

        internal SysfsDeviceNotifier(string folder)
        {
            _folder = folder;
            _devices = ReadDevices();
            _timer = new Timer(Poll, null, PollMilliseconds, PollMilliseconds);
        }

        public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;

        private void Poll(object state)
        {
            if (!Monitor.TryEnter(_sync)) return;
            try
            {
                var now = ReadDevices();
                var kept = new Dictionary<string, UsbDeviceNotifyInfo>();
                foreach (var device in _devices)
                {
                    if (now.ContainsKey(device.Key)) kept[device.Key] = device.Value;
                    else Raise(device.Value, EventType.DeviceRemoveComplete);
                }
                foreach (var device in now)
                {
                    if (kept.ContainsKey(device.Key)) continue;
                    kept[device.Key] = device.Value;
                    Raise(device.Value, EventType.DeviceArrival);
                }
                _devices = kept;
            }
            finally
            {
                Monitor.Exit(_sync);
            }
        }

        private void Raise(UsbDeviceNotifyInfo device, EventType eventType)
        {
            OnDeviceNotify?.Invoke(this, new DeviceNotifyEventArgs(device, eventType));
        }

        private Dictionary<string, UsbDeviceNotifyInfo> ReadDevices()
        {
            var devices = new Dictionary<string, UsbDeviceNotifyInfo>();
            if (!Directory.Exists(_folder)) return devices;
            foreach (var folder in Directory.GetDirectories(_folder))
            {
                int vendor, product;
                if (TryReadHex(folder, "idVendor", out vendor) && TryReadHex(folder, "idProduct", out product))
                {
                    devices[Path.GetFileName(folder)] = new UsbDeviceNotifyInfo(
                        vendor, product, ReadText(folder, "serial"), ReadText(folder, "product"));
                }
            }
            return devices;
        }

        private static bool TryReadHex(string folder, string file, out int value)
        {
            return int.TryParse(ReadText(folder, file), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }

        private static string ReadText(string folder, string file)
        {
            try
            {
                var path = Path.Combine(folder, file);
                return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}

namespace LibUsbDotNet.Main
{
    internal class UsbDeviceNotifyInfo : DeviceNotify.Info.IUsbDeviceNotifyInfo
    {
        internal UsbDeviceNotifyInfo(int idVendor, int idProduct, string serialNumber, string name)
        {
            IdVendor = idVendor;
            IdProduct = idProduct;
            SerialNumber = serialNumber;
            Name = name;
        }

        public int IdVendor { get; }

        public int IdProduct { get; }

        public string SerialNumber { get; }

        public string Name { get; }
    }
}
