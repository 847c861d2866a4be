/*
 * Drives the USB detectors through a Stage. Device folders plugged and unplugged under the watched
 * directory act as attach and detach, and Win32_SerialPort rows give the COM ports. The tests
 * cover the insert and remove events, port lookups, matching by equality, and a detector reporting
 * only its own vendor and product.
 */
using System.Collections.Generic;
using System.IO;
using Utility.IO;
using Xunit;

namespace Utility.Tests
{
    public class UsbTests
    {
        [Fact]
        public void ZigbeeDetectorFollowsItsDonglesAndTheirComPorts()
        {
            using (var stage = new Stage())
            {
                // The second row names a port that has ttyUSB1 as a prefix and a different serial,
                // yet the AB12 dongle still lists only ttyUSB1.
                stage.AddInstance("Win32_SerialPort", @"PNPDeviceID=USB\0x010C4&0x08A2A\AB12\ttyUSB1", "Caption=CP210x USB to UART (ttyUSB1)AB12");
                stage.AddInstance("Win32_SerialPort", @"PNPDeviceID=USB\0x010C4&0x08A2A\CD34\ttyUSB10", "Caption=CP210x USB to UART (ttyUSB10)CD34");
                using (var detector = new ZigbeeUsbDeviceDetector(0x10C4, 0x8A2A))
                {
                    var inserted = new List<UsbDevice>();
                    var removed = new List<UsbDevice>();
                    // The lists are locked when added to, because the events can be raised on
                    // another thread.
                    detector.UsbDeviceInserted += (sender, e) => { lock (inserted) inserted.Add(e.UsbDevice); };
                    detector.UsbDeviceRemoved += (sender, e) => { lock (removed) removed.Add(e.UsbDevice); };

                    stage.Plug("1-2", "1234", "0001", "OTHER");
                    // The 1234:0001 device is plugged first and is not reported, so only the AB12
                    // folder yields a single ZigbeeUsbDevice.
                    stage.Plug("1-1", "10c4", "8a2a", "AB12");
                    Assert.True(Stage.WaitFor(() => inserted.Count > 0));
                    var dongle = Assert.IsType<ZigbeeUsbDevice>(Assert.Single(inserted));
                    Assert.Equal("AB12", dongle.SerialNumber);
                    // ComPorts starts null and is filled in after the insert event, so it is
                    // polled separately.
                    Assert.True(Stage.WaitFor(() => dongle.ComPorts != null));
                    Assert.Equal(new[] { "ttyUSB1" }, dongle.ComPorts);
                    Assert.True(detector.IsComportInUseByUsbDevices("ttyUSB1"));
                    // The detector-wide list holds the ports of both rows, ttyUSB10 included,
                    // though only one dongle is plugged.
                    Assert.Equal(new[] { "ttyUSB1", "ttyUSB10" }, detector.GetListOfComPortsInUseByConnectedUsbDevices());
                    Assert.Equal("AB12", detector.GetSerialNumberOfUsbDeviceByComPort("ttyUSB1"));

                    stage.Unplug("1-1");
                    Assert.True(Stage.WaitFor(() => removed.Count > 0));
                    // The removed event carries the very object that was inserted, and afterwards
                    // its port no longer counts as in use.
                    Assert.Same(dongle, Assert.Single(removed));
                    Assert.False(detector.IsComportInUseByUsbDevices("ttyUSB1"));
                }
            }
        }

        [Fact]
        public void ADongleIsListedWithoutPortsWhenWmiCannotBeReached()
        {
            using (var stage = new Stage())
            using (var detector = new ZigbeeUsbDeviceDetector(0x10C4, 0x8A2A))
            {
                // With the instance file deleted, the dongle is still added and ComPorts becomes
                // an empty list rather than staying null.
                File.Delete(stage.Instances);
                var dongle = new ZigbeeUsbDevice(0x10C4, 0x8A2A, "AB12", "Dongle");
                detector.AddConnectedUsbDevices(new List<UsbDevice> { dongle });
                Assert.False(detector.IsComportInUseByUsbDevices("ttyUSB1"));
                Assert.True(Stage.WaitFor(() => dongle.ComPorts != null));
                Assert.Empty(dongle.ComPorts);
            }
        }

        [Fact]
        public void UsbDetectorReportsItsOwnDeviceOnly()
        {
            using (var stage = new Stage())
            {
                stage.AddInstance("Win32_SerialPort", @"PNPDeviceID=USB\VID_10C4&PID_8A2A\ttyUSB1");
                stage.AddInstance("Win32_SerialPort", @"PNPDeviceID=USB\VID_1234&PID_0001\ttyUSB2");
                using (var detector = new UsbDetector(0x10C4, 0x8A2A))
                {
                    int inserted = 0, removed = 0;
                    detector.UsbDeviceInserted += (sender, e) => inserted++;
                    detector.UsbDeviceRemoved += (sender, e) => removed++;

                    stage.Plug("2-2", "1234", "0001", "OTHER");
                    stage.Plug("2-1", "10c4", "8a2a", "CD34");
                    Assert.True(Stage.WaitFor(() => inserted > 0));
                    stage.Unplug("2-2");
                    stage.Unplug("2-1");
                    Assert.True(Stage.WaitFor(() => removed > 0));
                    Assert.Equal(1, inserted);
                    Assert.Equal(1, removed);

                    // IsConnected stays true and the VID_/PID_ row still gives ttyUSB1 after the
                    // folder is gone, while a product id with no row gives false and no ports.
                    Assert.True(detector.IsConnected());
                    Assert.Equal(new[] { "ttyUSB1" }, detector.GetComPortsForUsbDevice());
                }
                using (var absent = new UsbDetector(0x10C4, 0x0001))
                {
                    Assert.False(absent.IsConnected());
                    Assert.Empty(absent.GetComPortsForUsbDevice());
                }
            }
        }

        [Fact]
        public void AnEqualDeviceCountsAsConnected()
        {
            using (var stage = new Stage())
            using (var detector = new ZigbeeUsbDeviceDetector(0x10C4, 0x8A2A))
            {
                detector.AddConnectedUsbDevices(new List<UsbDevice> { new ZigbeeUsbDevice(0x10C4, 0x8A2A, "AB12", "Dongle") });
                // Matching ignores the serial's case and the description, so "ab12" with a null
                // description still counts as connected.
                Assert.True(detector.IsUsbDeviceConnected(new ZigbeeUsbDevice(0x10C4, 0x8A2A, "ab12", null)));
                Assert.False(detector.IsUsbDeviceConnected(new ZigbeeUsbDevice(0x10C4, 0x8A2A, "AB13", null)));
            }
        }

        [Fact]
        public void DevicesAreEqualByIdsAndSerial()
        {
            var device = new ZigbeeUsbDevice(0x10C4, 0x8A2A, "ab12", "Dongle");
            Assert.True(device.Equals(new ZigbeeUsbDevice(0x10C4, 0x8A2A, "AB12", "Other")));
            // A ZigbeeUsbDevice equals a plain UsbDevice with the same ids and serial, and a null
            // serial matches only another null serial.
            Assert.True(device.Equals(new UsbDevice(0x10C4, 0x8A2A, "AB12", null)));
            Assert.False(device.Equals(new UsbDevice(0x10C5, 0x8A2A, "AB12", null)));
            Assert.False(device.Equals(new UsbDevice(0x10C4, 0x8A2B, "AB12", null)));
            Assert.False(device.Equals(new UsbDevice(0x10C4, 0x8A2A, "AB13", null)));
            Assert.False(device.Equals(new UsbDevice(0x10C4, 0x8A2A, null, null)));
            Assert.True(new UsbDevice(0x10C4, 0x8A2A, null, null).Equals(new UsbDevice(0x10C4, 0x8A2A, null, null)));
            // Ids print as "0x" plus five upper-case hex digits, so 0x10C4 becomes "0x010C4".
            Assert.Equal("0x010C4", device.VendorIdAsString);
            Assert.Equal("0x08A2A", device.ProductIdAsString);
        }
    }
}
