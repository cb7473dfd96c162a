// Stand-in for the Native Wi-Fi wrapper's channel helpers.
using System.Globalization;

namespace NativeWifi
{
	public static class WLanHelpers
	{
		public class ChannelInfo
		{
			public int Number { get; private set; }

			public ChannelInfo(int iNumber)
			{
				Number = iNumber;
			}
		}

		/// <summary>
		/// The channel of a centre frequency in kHz: 2.4 GHz channels 1 to 13 every 5 MHz from
		/// 2412 MHz and 14 at 2484 MHz, 5 GHz channels at 5000 MHz + 5 MHz x channel; else null.
		/// </summary>
		public static ChannelInfo FindChannelFromKhz(int iKhz)
		{
			if (iKhz % 1000 != 0) return null;
			int iMhz = iKhz / 1000;
			if (iMhz == 2484) return new ChannelInfo(14);
			if (iMhz >= 2412 && iMhz <= 2472 && (iMhz - 2407) % 5 == 0) return new ChannelInfo((iMhz - 2407) / 5);
			if (iMhz > 5000 && iMhz < 6000 && iMhz % 5 == 0) return new ChannelInfo((iMhz - 5000) / 5);
			return null;
		}

		/// <summary>
		/// For example 2437000 kHz gives "2437".
		/// </summary>
		public static string FormatFrequencyMhz(int iKhz)
		{
			return (iKhz / 1000.0).ToString("0.###", CultureInfo.InvariantCulture);
		}
	}
}
