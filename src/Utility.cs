/*
 * Converts between thermistor temperature and resistance with the beta equation, referenced to 25
 * °C (298.15 K), and computes several checksums and CRCs over byte arrays. It also tests parity
 * and single bits, and checks whether a URL can be opened, optionally through a proxy. The
 * checksum and CRC routines share no state, and each starts from its own fixed initial value.
 * Connectivity creates a TimeoutWebClient, whose GetWebRequest override applies the timeout to
 * every request the client makes.
 */
namespace Utility
{
	using System;
	using System.Linq;
	using System.Management;
	using System.Net;
	using System.Net.Cache;
	using System.Windows.Forms;

	public static class Calculation
	{
		public static double TemperatureToResistanceDouble(double temp, int betaValue, int resistanceValue, int seriesResistor = 0)
		{
			// Converts Celsius to Kelvin, then applies R = R25·e^(B·(1/T − 1/298.15)) and adds the
			// series resistor. For example, 25 °C gives an exponent of 0, so the result is
			// resistanceValue + seriesResistor.
			var t = temp + 273.15;
			return resistanceValue * Math.Pow(Math.E, betaValue * (1 / t - 1 / 298.15)) + seriesResistor;
		}

		public static double ResistanceToTemperatureDouble(double r, int betaValue, int resistanceValue, int seriesResistor = 0)
		{
			// Inverts the beta equation after removing the series resistor. If r is below
			// seriesResistor, the logarithm of a negative number yields NaN.
			var r2 = r - seriesResistor;
			var lnres = Math.Log(r2 / resistanceValue, Math.E);
			return (1 / (lnres / betaValue + 1 / 298.15)) - 273.15;
		}

		public static int TemperatureToResistance(double temp, int betaValue, int resistanceValue, int seriesResistor = 0)
		{
			var res = TemperatureToResistanceDouble(temp, betaValue, resistanceValue, seriesResistor);
			// Ceiling rounds up, so 9999.2 becomes 10000, while negative values round toward zero
			// (−3.7 becomes −3).
			return (int)Math.Ceiling(res);
		}

		public static int ResistanceToTemperature(double r, int betaValue, int resistanceValue, int seriesResistor = 0)
		{
			var temp = ResistanceToTemperatureDouble(r, betaValue, resistanceValue, seriesResistor);
			return (int)Math.Ceiling(temp);
		}

        public static byte CalculateCheckSum(byte[] array, params byte[] extendedData)
        {
            var data = array.Concat(extendedData).ToList();
            var checkSum = (byte)0x00;
            // Byte subtraction wraps, so the data bytes plus the checksum sum to 0 mod 256. For
            // example, 0x01 and 0x02 give 0xFD.
            data.ForEach(x => checkSum -= x);

            return checkSum;
        }

        public static ushort CalculateFluoCrc(byte[] data)
		{
			ushort crc = 0x0000;

            for (var i = 0x0000; i < data.Length; i++)
            {
                var nextByte = data[i];

                // Shifts each byte MSB-first into the low bit of crc. Whenever bit 15 was set
                // before a shift, the result is XORed with 0x1021.
                for (var y = 0x0000; y < 0x0008; y += 0x0001)
                {
                    var previous = crc;
                    crc <<= 0x0001;

                    if ((nextByte & 0x0080) != 0)
                    {
                        crc |= 0x0001;
                    }

                    if ((previous & 0x8000) != 0)
                    {
                        crc ^= 0x1021;
                    }

                    nextByte <<= 0x0001;
                }
            }

			return crc;
		}

		public static byte Calculate8BitPolynomialCrc(byte[] data)
		{
			byte init = 0x00;

			for (var i = 0; i < data.Length; i += 0x0001)
			{
				var nextByte = data[i];
				for (var y = 0x00; y < 8; y += 0x01)
				{
				    // Reflected CRC-8 with polynomial 0x8C (0x31 bit-reversed), processed
				    // LSB-first from an initial value of 0.
				    if (((init ^ nextByte) & 0x01) == 0)
				    {
				        init >>= 0x01;
				    }
				    else
				    {
				        init >>= 0x01;
				        init ^= 0x8C;
				    }

				    nextByte >>= 0x01;
				}
			}
			return init;
		}

        public static byte Calculate8BitPolynomialCrcWithInversedOutput(byte[] data)
        {
            // Returns the bitwise complement of the CRC-8 above.
            return (byte)~Calculate8BitPolynomialCrc(data);
        }

        public static ushort Calculate16BitAdditiveCrc(byte[] data)
		{
			ushort init = 0x0000;

			for (var i = 0x0000; i < data.Length;)
			{
				// The ushort sum wraps modulo 65536.
				init += data[i];
				i += 0x0001;
			}

			return init;
		}

        public static ushort Calculate16BitCrc(byte[] data)
        {
            ushort init = 0x0000;

            for (var i = 0x0000; i < data.Length; i += 0x0001)
            {
                var nextByte = data[i];
                for (var y = 0x0000; y < 0x0008; y += 0x0001)
                {
                    // Reflected CRC-16 with polynomial 0xA001 (0x8005 bit-reversed), initial value
                    // 0, using the same LSB-first loop as the CRC-8.
                    if (((init ^ nextByte) & 0x0001) == 0)
                    {
                        init >>= 0x0001;
                    }
                    else
                    {
                        init >>= 0x0001;
                        init ^= 0xA001;
                    }

                    nextByte >>= 0x0001;
                }
            }

            return init;
        }

        public static ushort CalculateCrc16Ccitt(byte[] data)
		{
			var key = 0x1021;
			// The 256-entry table is rebuilt on every call.
			var crcTable = new ushort[256];
			ushort init = 0xFFFF;

            //Generate CRC Table (По полиному)
			for (var i = 0x0000; i < crcTable.Length; i += 0x0001)
			{
				var crc = (ushort) (i << 0x08);
				var b = (ushort) 0x0000;

				for (var y = 0x0000; y < 0x0008; y += 0x0001)
				{
					// Each entry is the CRC of index i processed MSB-first from zero. For example,
					// index 0 yields 0.
					if (((b ^ crc) & 0x8000) == 0x8000)
					{
						b = (ushort) ((b << 0x01) ^ key);
					}
					else
					{
						b <<= 0x01;
					}

					crc <<= 0x01;
				}

				crcTable[i] = b;
			}

			var iterator = 0x0000;
			while (iterator < data.Length)
			{
				// The high byte of the running CRC, XORed with the data byte, selects a table
				// entry. The shift left by 8 is truncated to 16 bits. The initial value is 0xFFFF.
				init = (ushort)((init << 0x08) ^ crcTable[(init >> 0x08) ^ (0xFF & data[iterator])]);
				iterator += 0x0001;
			}

			return init;
		}

        public static bool IsEven(int number) => number% 2 == 0;

        /// <summary>
        /// Position 0 is the least significant bit.
        /// </summary>
        public static bool IsBitSet(int position, byte b) => ((b & (0x0001 << position)) > 0x0000);
	}

	public static class Connectivity
	{
		public static bool CheckForActiveInternetConnection(string url, bool proxyEnabled, string proxyAddress, ushort? proxyPort, int timeout = 10)
		{
			// Checked before the cast to int, which needs a value. This exception is raised
			// outside the try, so it reaches the caller.
			if (proxyPort == null && proxyEnabled)
			{
				throw new ArgumentException(Strings.NoPortWithProxyEnabled);
			}

			try
			{
				// timeout is in seconds; TimeoutWebClient expects milliseconds, so 10 becomes 10000.
				using (var client = new TimeoutWebClient(timeout*1000))
				{
					if (proxyEnabled)
					{
						var proxy = new WebProxy(proxyAddress, (int)proxyPort);
						client.Proxy = proxy;
					}
					// Bypassing the cache ensures a cached response cannot report success.
					client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
					// Success means only that OpenRead returned a stream. The body is never read.
					using (var stream = client.OpenRead(url))
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
				// Any failure, such as an invalid URL, a timeout or a proxy error, is reported as
				// false.
				return false;
			}
		}
	}

	class TimeoutWebClient : WebClient
    {
		private readonly int _timeout;

        internal TimeoutWebClient(int timeout)
        {
			_timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var w = base.GetWebRequest(address);
            // The timeout is in milliseconds and applies to each request the client creates.
            if (w != null) w.Timeout = _timeout;
            return w;
        }
    }
}
