// Replacement for LibUsbDotNet's device notification API: only the members the Utility library calls.
using System;
using LibUsbDotNet.DeviceNotify.Info;
using LibUsbDotNet.LudnMonoLibUsb;

namespace LibUsbDotNet.DeviceNotify
{
    public enum EventType
    {
        DeviceArrival,
        DeviceRemoveComplete
    }

    public interface IDeviceNotifier
    {
        event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
    }

    public class DeviceNotifyEventArgs : EventArgs
    {
        public DeviceNotifyEventArgs(IUsbDeviceNotifyInfo device, EventType eventType)
        {
            Device = device;
            EventType = eventType;
        }

        public IUsbDeviceNotifyInfo Device { get; }

        public EventType EventType { get; }
    }

    public static class DeviceNotifier
    {
        /// <summary>
        /// Watches the folder named by USB_DEVICES_DIR, else /sys/bus/usb/devices.
        /// </summary>
        public static IDeviceNotifier OpenDeviceNotifier()
        {
            var folder = Environment.GetEnvironmentVariable("USB_DEVICES_DIR");
            // Unlike LibUsbDotNet, which opens a Windows or a Linux notifier depending on the
            // platform, this stub polls a folder on every platform.
            return new SysfsDeviceNotifier(string.IsNullOrEmpty(folder) ? "/sys/bus/usb/devices" : folder);
        }
    }
}

namespace LibUsbDotNet.DeviceNotify.Info
{
    public interface IUsbDeviceNotifyInfo
    {
        int IdVendor { get; }

        int IdProduct { get; }

        string SerialNumber { get; }

        string Name { get; }
    }
}
