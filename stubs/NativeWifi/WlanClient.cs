// Stand-in for the Native Wi-Fi API's client and a Wi-Fi adapter. The radio environment comes from
// an XML file: the path in WLAN_STUB_FILE, else wlan.xml beside this assembly (README, "Stand-ins").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace NativeWifi
{
	public class WlanClient : IDisposable
	{
		public WlanInterface[] Interfaces { get; private set; }

		/// <summary>
		/// Throws when the file can't be read, as the real client does when the service is missing.
		/// </summary>
		public WlanClient()
		{
			Interfaces = ReadEnvironment().Root.Elements("adapter").Select(x => new WlanInterface(x)).ToArray();
		}

		public void Dispose()
		{
		}

		internal static XDocument ReadEnvironment()
		{
			string sPath = Environment.GetEnvironmentVariable("WLAN_STUB_FILE");
			if (string.IsNullOrEmpty(sPath))
				sPath = Path.Combine(Path.GetDirectoryName(typeof(WlanClient).Assembly.Location), "wlan.xml");
			return XDocument.Load(sPath);
		}

		private static byte[] ParseBSSID(string sBssid)
		{
			return sBssid.Split(':', '-').Select(s => byte.Parse(s, NumberStyles.HexNumber)).ToArray();
		}

		public class WlanInterface
		{
			private XElement xAdapter;

			public string InterfaceName => (string)xAdapter.Attribute("name");
			public string InterfaceDescription => (string)xAdapter.Attribute("description");
			public Guid InterfaceGuid { get; private set; }

			/// <summary>
			/// The machine's network interface that plays this adapter.
			/// </summary>
			public NetworkInterface NetworkInterface => NetworkInterface.GetAllNetworkInterfaces()
				.FirstOrDefault(n => n.Name == (string)xAdapter.Attribute("interface"));

			internal WlanInterface(XElement xAdapter)
			{
				InterfaceGuid = new Guid((string)xAdapter.Attribute("guid"));
				Update(xAdapter);
			}

			internal void Update(XElement xAdapter)
			{
				this.xAdapter = xAdapter;
			}

			public Wlan.WlanBssEntry[] GetNetworkBssList()
			{
				return xAdapter.Elements("bss").Select(x => new Wlan.WlanBssEntry
				{
					dot11Ssid = new Wlan.Dot11Ssid((string)x.Attribute("ssid")),
					dot11Bssid = ParseBSSID((string)x.Attribute("bssid")),
					chCenterFrequency = (uint)x.Attribute("frequencyKhz"),
					linkQuality = (uint)x.Attribute("linkQuality"),
					phyId = (uint)x.Attribute("phyId"),
				}).ToArray();
			}

			/// <summary>
			/// One network for each SSID and BSS type among the BSS entries, with its profile where
			/// there is one. The stand-in has no ad hoc profiles, so the flags change nothing.
			/// </summary>
			public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
			{
				List<Wlan.WlanAvailableNetwork> l = new List<Wlan.WlanAvailableNetwork>();
				foreach (var bsses in xAdapter.Elements("bss").GroupBy(x => new { sSsid = (string)x.Attribute("ssid"), type = Parse(x, "type", Wlan.Dot11BssType.Infrastructure) }))
				{
					XElement xProfile = xAdapter.Elements("profile").FirstOrDefault(x => (string)x.Attribute("ssid") == bsses.Key.sSsid);
					l.Add(new Wlan.WlanAvailableNetwork
					{
						dot11Ssid = new Wlan.Dot11Ssid(bsses.Key.sSsid),
						dot11BssType = bsses.Key.type,
						numberOfBssids = (uint)bsses.Count(),
						wlanSignalQuality = bsses.Max(x => (uint)x.Attribute("linkQuality")),
						profileName = (string)xProfile?.Attribute("name") ?? "",
						securityEnabled = (bool?)xProfile?.Attribute("security") ?? false,
						dot11DefaultAuthAlgorithm = Parse(xProfile, "auth", Wlan.Dot11AuthAlgorithm.Open),
						dot11DefaultCipherAlgorithm = Parse(xProfile, "cipher", Wlan.Dot11CipherAlgorithm.None),
						networkConnectable = (bool?)xProfile?.Attribute("connectable") ?? true,
						wlanNotConnectableReason = Parse(xProfile, "reason", Wlan.WlanReasonCode.Success),
					});
				}
				return l.ToArray();
			}

			private static T Parse<T>(XElement x, string sAttribute, T tDefault) where T : struct
			{
				string s = (string)x?.Attribute(sAttribute);
				return s == null ? tDefault : (T)Enum.Parse(typeof(T), s);
			}

			/// <summary>
			/// Throws when the adapter is connected to nothing, as the real API does.
			/// </summary>
			public Wlan.WlanConnectionAttributes CurrentConnection
			{
				get
				{
					string sBssid = (string)xAdapter.Attribute("connectedBssid");
					if (string.IsNullOrEmpty(sBssid))
						throw new InvalidOperationException("The adapter is not connected.");
					byte[] abBssid = ParseBSSID(sBssid);
					return new Wlan.WlanConnectionAttributes
					{
						wlanAssociationAttributes = new Wlan.WlanAssociationAttributes
						{
							dot11Bssid = abBssid,
							dot11Ssid = GetNetworkBssList().FirstOrDefault(b => b.dot11Bssid.SequenceEqual(abBssid)).dot11Ssid,
							rxRate = (uint)xAdapter.Attribute("rxRate"),
							txRate = (uint)xAdapter.Attribute("txRate"),
						}
					};
				}
			}
		}
	}

	public class WLanScanner
	{
		private readonly WlanClient.WlanInterface iface;

		public WLanScanner(WlanClient.WlanInterface iface)
		{
			this.iface = iface;
		}

		/// <summary>
		/// Reads the file again; false when it can't be read or no longer holds the adapter.
		/// </summary>
		public bool Scan()
		{
			try
			{
				XElement xAdapter = WlanClient.ReadEnvironment().Root.Elements("adapter")
					.FirstOrDefault(x => new Guid((string)x.Attribute("guid")) == iface.InterfaceGuid);
				if (xAdapter == null) return false;
				iface.Update(xAdapter);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
