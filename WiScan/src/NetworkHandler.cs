using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using NativeWifi;


using ZenraTra.General;

namespace WiScan
{
	/// <summary>
	/// Network manager
	/// </summary>
	public class NetworkHandler : IDisposable
	{
		public static int IPCompare( IPAddress ipa, IPAddress ipb )
		{
			byte[] ba = ipa.GetAddressBytes();
			byte[] bb = ipb.GetAddressBytes();
			int m = 0;
			for ( int i = 0; i < ba.Length; i++ )
			{
				if ( ba[i] != bb[i] )
				{
					m = ( ba[i] < bb[i] ) ? - 1 : 1;
					break;
				}
			}

			return m;

		}


		// properties
		#region properties

		public NativeWifi.WlanClient Client { get; private set; }

		public WlanClient.WlanInterface[] Adapters { get; private set; }

		public WlanClient.WlanInterface SelectedAdapter { get; private set; }

		public List<AvailableNetworkHolder> AvailableNetworks { get; private set; }

		private byte[] bssidConnected = null;
		public byte[] ConnectedBSSID { get { return bssidConnected; } }
		public string ConnectedSSID { get; private set; }

		public ARPScanner ArpInfo { get { if ( arpHandler == null ) RefreshArp(); return arpHandler; } }
		private ARPScanner arpHandler = null;
		protected void RefreshArp() { arpHandler = new ARPScanner(); arpHandler.Run(); }
		#endregion


		#region construction and destruction

		public NetworkHandler()
		{
			// initialize wifi handler
			Client = new NativeWifi.WlanClient();
			Adapters = Client.Interfaces;
			TraceHelper.TraceOutLine( String.Format( "NetworkHandler: {0} adapters found", Adapters.Length ) );

			SelectedAdapter = null;
			ClearAvailableNetworkList();

			ConnectedSSID = null;
			bssidConnected = null;
		}

		#endregion

		/// <summary>
		/// Rescan SSIDs, and also numeric addresses and IP addresses
		/// </summary>
		public void Rescan()
		{
			ConnectedSSID = null;
			bssidConnected = null;
			arpHandler = null;

			if ( SelectedAdapter == null )
				return;

			// rescan
			NativeWifi.WLanScanner scanner = new NativeWifi.WLanScanner( SelectedAdapter );
			if ( !scanner.Scan() )
				throw new ApplicationException( "Scan of adapter failed to complete" );

			// arp refresh
			RefreshArp();

			// connection info
			ConnectedSSID = FindConnectedBssid( out bssidConnected );
		}



		public IPAddress AdapterIPV4Address()
		{
			if ( SelectedAdapter == null )
				return null;

			// IPV4 configured adapter address
			IPInterfaceProperties ipip = SelectedAdapter.NetworkInterface.GetIPProperties();
			IPAddress ipPrefAv = null;
			foreach ( UnicastIPAddressInformation ipi in ipip.UnicastAddresses )
			{
				if ( ipi.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
				{
					string s = ipi.Address.ToString();
					if ( !s.Contains( ':' ) )
					{
						ipPrefAv = ipi.Address;
						break;
					}
				}
			}
			return ipPrefAv;
		}



		#region IP address rediscovery

		/// <summary>
		/// Retrieve numeric IP address for a network entry, using interrogation if allowed and query context if not found and allowed
		/// </summary>
		/// <param name="bssEntry">network</param>
		/// <param name="bUseHint">Indicates whether to use a hint should no entry be found in the ARP cache for the BSSID</param>
		/// <returns></returns>
		public IPAddress GetIPAddress( Wlan.WlanBssEntry bssEntry, bool bUseHint = true )
		{
			// get network settings for unification settings
			bool bUnify = Configurator.Current != null ? Configurator.Current.UnifyARPNetworks : false;
			int iMacDelta = Configurator.Current != null ? Configurator.Current.MACComparisonDelta : 0;

			IPAddress ipAssoc = GetIPAddress( bssEntry, bUnify, iMacDelta );

			// if found or shouldn't check hints for BSSID, return
			if ( ipAssoc != null )
				return ipAssoc;
			if ( !bUseHint )
				return null;

			// look for BSSID hint on BSSID for interrogation

			BSSHint bssHint = Configurator.Current?.GetBssidHint( bssEntry.dot11Bssid );
			if ( bssHint == null )
				return null;

			// BSSID hint exists

			// return preferred IP address
			if ( !bssHint.GetIPAddress( out ipAssoc ) )
				return null;

			return ipAssoc;
		}




		/// <summary>
		/// Retrieve numeric IP address for a network entry
		/// </summary>
		/// <param name="bssEntry">network</param>
		/// <param name="iMacDelta">Number of last MAC octets that may differ and still be considered identically the same network</param>
		/// <returns>IP address, null if none</returns>
		protected IPAddress GetIPAddress( Wlan.WlanBssEntry bssEntry, bool bUnifyNetworks, int iMacDelta )
		{
			IPAddress ipAssoc = null;

			List<ARPScanner.ArpItem> items = ArpInfo.Find( null, bssEntry.dot11Bssid, iMacDelta );
			if ( items != null )
			{
				// get all ARP records associated with MAC
				IPAddress ipAdapt = AdapterIPV4Address();
				foreach ( ARPScanner.ArpItem ai in items )
				{
					if ( bUnifyNetworks || ( ipAdapt != null && IPCompare(ai.AdapterAddress, ipAdapt) == 0 ) )
					{
						ipAssoc = ai.Address;
						break;
					}
				} // next arp record

			} // end if MAC accumulated in range of interest

			return ipAssoc;
		}

		#endregion


		#region available networks
		public void ClearAvailableNetworkList()
		{
			AvailableNetworks = new List<AvailableNetworkHolder>();
		}


		public List<AvailableNetworkHolder> GetSSIDNetworkList( string sSSID )
		{
			if ( SelectedAdapter == null || AvailableNetworks == null || AvailableNetworks.Count < 1 )
				return null;

			List<AvailableNetworkHolder> aList = new List<AvailableNetworkHolder>();

			foreach ( AvailableNetworkHolder aNet in AvailableNetworks )
			{
				NativeWifi.Wlan.Dot11Ssid ssid = aNet.Network.dot11Ssid;
				if ( ssid.ToString() == sSSID )
					aList.Add( aNet );
			}

			return aList;
		}



		public AvailableNetworkHolder GetSSIDNetwork( string sSSID )
		{
			List<AvailableNetworkHolder> aList = GetSSIDNetworkList( sSSID );

			if ( aList != null && aList.Count >= 1 )
				return aList[0];

			return null;
		}
		#endregion


        #region adapter selection

        public void SelectAdapter( WlanClient.WlanInterface iface )
		{
			// selection to 'null', sets it to null
			if ( iface == null )
			{
				SelectedAdapter= null;
				ClearAvailableNetworkList();
				return;
			}

			// selection to a valid adapter instance

			// first get adapter interface from list of those available, throw error if not
			WlanClient.WlanInterface aSel = Adapters.FirstOrDefault( a => iface == a );
			if ( aSel == null )
				throw new ApplicationException( "NetworkHandler: attempt to select nonexistent adapter" );

		
			// set selected adapter
			SelectedAdapter = aSel;

			// rescan and populate available network list
			AvailableNetworks = GetAvailableNetworkList();
		}

        #endregion


        #region available networks

        protected List<AvailableNetworkHolder> GetAvailableNetworkList()
		{
			List<AvailableNetworkHolder> aList = new List<AvailableNetworkHolder>();

			if ( SelectedAdapter == null )
				return aList;

			try
			{
				Wlan.WlanAvailableNetwork[] anl = GetAvailableNetworks();
				foreach ( Wlan.WlanAvailableNetwork wAN in anl )
					aList.Add( new AvailableNetworkHolder( wAN ) );
			}
			catch ( Exception e )
			{
				TraceHelper.TraceOutLine( String.Format( "NetworkHandler.GetAvailableNetworkList: error {0}", e.Message ) );
				aList = new List<AvailableNetworkHolder>();
			}

			return aList;
		}
		protected Wlan.WlanAvailableNetwork[] GetAvailableNetworks( NativeWifi.Wlan.WlanGetAvailableNetworkFlags flags = Wlan.WlanGetAvailableNetworkFlags.IncludeAllAdhocProfiles )
		{
			if ( SelectedAdapter == null )
				throw new ApplicationException( "NetworkHandler: attempt to use unselected adapter" );

			return SelectedAdapter.GetAvailableNetworkList( flags );
		}

		#endregion




		#region connection

		public Wlan.WlanConnectionAttributes GetConnectionAttributes()
		{
			if ( SelectedAdapter == null )
				throw new ApplicationException( "NetworkHandler: attempt to use unselected adapter" );

			return SelectedAdapter.CurrentConnection;
		}

		public ConnectionAttributesHolder GetConnectionAttributesHolder()
		{
			ConnectionAttributesHolder cah = null;

			try
			{
				Wlan.WlanConnectionAttributes wca = GetConnectionAttributes();
				cah = new ConnectionAttributesHolder( wca );
			}
			catch
			{
			}

			return cah;
		}

		protected string FindConnectedBssid(out byte[] bssidConnected)
		{
			bssidConnected = null;

			Wlan.WlanBssEntry[] be = GetBssList();
			Wlan.WlanConnectionAttributes conn = GetConnectionAttributes();
			byte[] bssidConn = conn.wlanAssociationAttributes.dot11Bssid;
			string ssidConn = null;
			foreach ( Wlan.WlanBssEntry en in be )
			{
				if ( Wlan.WlanBssEntry.CompareBSSID(en.dot11Bssid, bssidConn, 0) == 0 )
				{
					ssidConn = en.dot11Ssid.ToString();
					bssidConnected = en.dot11Bssid;
					break;
				}
			}

			return ssidConn;
		}
		#endregion




		#region visible networks

		// get wlan bss base entries for selected adapter
		protected Wlan.WlanBssEntry[] GetBssList()
		{
			if ( SelectedAdapter == null )
				throw new ApplicationException( "NetworkHandler: attempt to use unselected adapter" );

			return SelectedAdapter.GetNetworkBssList();
		}


		// convert wlan bss entries into holders and sort for the speciifed sort mode
		public List<BSSHolder> GetSortedBssList( BSSHolder.Comparer.EMode emd = BSSHolder.Comparer.EMode.Standard )
		{
			List<BSSHolder> l = new List<BSSHolder>(); // holders list
			Wlan.WlanBssEntry[] be = GetBssList(); // base entries list

			// create holders for all entries in the list
			foreach ( Wlan.WlanBssEntry b in be )
			{
				bool bConn = ( ConnectedBSSID != null ) ? Wlan.WlanBssEntry.CompareBSSID( b.dot11Bssid, ConnectedBSSID, 0 ) == 0 : false;

				AvailableNetworkHolder aNet = GetSSIDNetwork( b.dot11Ssid.ToString() );

				BSSHolder bh = new BSSHolder( b, aNet, bConn );

				l.Add( bh );
			}

			// sort list by mode using comparer implementation
			l.Sort( new BSSHolder.Comparer( emd ) );

			return l;
		}



		#endregion



		public void Dispose()
		{
			if ( Client != null )
			{
				( (IDisposable)Client ).Dispose();
				Client = null;
			}
		}
	}
}
