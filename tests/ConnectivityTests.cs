/*
 * Tests CheckForActiveInternetConnection against a local HttpListener. It must give true while the
 * listener answers and false once the listener is gone, and it must throw ArgumentException for a
 * proxy without a port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace Utility.Tests
{
    public class ConnectivityTests
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back and released for
        /// HttpListener to take.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void AConnectionIsThereWhenTheUrlAnswers()
        {
            var url = "http://127.0.0.1:" + FreePort() + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // Answers exactly one request by closing its response, which goes out with the
                // default status 200.
                Task.Run(() => listener.GetContext().Response.Close());
                Assert.True(Connectivity.CheckForActiveInternetConnection(url, false, null, null, 5));
            }
            // The listener is disposed by now, so the same URL no longer answers.
            Assert.False(Connectivity.CheckForActiveInternetConnection(url, false, null, null, 5));

            var e = Assert.Throws<ArgumentException>(() => Connectivity.CheckForActiveInternetConnection(url, true, "127.0.0.1", null));
            Assert.Equal("A proxy is enabled, but no proxy port is given.", e.Message);
        }
    }
}
