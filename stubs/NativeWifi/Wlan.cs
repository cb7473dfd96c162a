// Stand-in for the Native Wi-Fi API's types, as WiScan uses them: only the members it calls.
using System;
using System.Linq;

namespace NativeWifi
{
	public static class Wlan
	{
		public enum WlanGetAvailableNetworkFlags
		{
			IncludeAllAdhocProfiles = 1
		}

		public enum Dot11BssType
		{
			Infrastructure = 1,
			Independent = 2
		}

		public enum Dot11AuthAlgorithm
		{
			Open,
			SharedKey,
			WPA,
			WPA_PSK,
			RSNA,
			RSNA_PSK
		}

		public enum Dot11CipherAlgorithm
		{
			None,
			WEP,
			TKIP,
			CCMP
		}

		public enum WlanReasonCode
		{
			Success,
			NetworkNotAvailable,
			ProfileNotCompatible,
			SecurityNotSupported
		}

		/// <summary>
		/// A network name; two are equal when their text is.
		/// </summary>
		public struct Dot11Ssid
		{
			private readonly string sText;

			public Dot11Ssid(string sText)
			{
				this.sText = sText;
			}

			public override string ToString() => sText ?? "";
			public static bool operator ==(Dot11Ssid a, Dot11Ssid b) => a.ToString() == b.ToString();
			public static bool operator !=(Dot11Ssid a, Dot11Ssid b) => !(a == b);
			public override bool Equals(object obj) => obj is Dot11Ssid && this == (Dot11Ssid)obj;
			public override int GetHashCode() => ToString().GetHashCode();
		}

		public struct WlanBssEntry
		{
			public Dot11Ssid dot11Ssid;
			public byte[] dot11Bssid;
			/// <summary>Centre frequency in kHz.</summary>
			public uint chCenterFrequency;
			/// <summary>0 to 100.</summary>
			public uint linkQuality;
			public uint phyId;

			public string BSSID => FormatBSSID(dot11Bssid);

			/// <summary>
			/// Orders two BSSIDs octet by octet, leaving out their last iDelta octets.
			/// </summary>
			public static int CompareBSSID(byte[] a, byte[] b, int iDelta)
			{
				for (int i = 0; i < Math.Min(a.Length, b.Length) - iDelta; i++)
				{
					if (a[i] != b[i]) return a[i] < b[i] ? -1 : 1;
				}
				return 0;
			}

			/// <summary>For example "00:1A:2B:3C:4D:5E".</summary>
			public static string FormatBSSID(byte[] abBssid)
			{
				return string.Join(":", abBssid.Select(b => b.ToString("X2")));
			}

			/// <summary>The octets as one number, the first the highest.</summary>
			public static long ConvertBSSID(byte[] abBssid)
			{
				return abBssid.Aggregate(0L, (l, b) => (l << 8) | b);
			}
		}

		public struct WlanAvailableNetwork
		{
			public string profileName;
			public Dot11Ssid dot11Ssid;
			public Dot11BssType dot11BssType;
			public uint numberOfBssids;
			public bool networkConnectable;
			public WlanReasonCode wlanNotConnectableReason;
			/// <summary>0 to 100.</summary>
			public uint wlanSignalQuality;
			public bool securityEnabled;
			public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
			public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
		}

		public struct WlanAssociationAttributes
		{
			public Dot11Ssid dot11Ssid;
			public byte[] dot11Bssid;
			/// <summary>In kbit/s.</summary>
			public uint rxRate;
			public uint txRate;
		}

		public struct WlanConnectionAttributes
		{
			public WlanAssociationAttributes wlanAssociationAttributes;
		}
	}
}
