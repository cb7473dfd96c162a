/*
 * Wraps a NativeWifi available-network record so it can sit in lists, with ToString showing the
 * network's SSID text.
 */
using System;
using NativeWifi;

namespace WiScan
{
    public class AvailableNetworkHolder
    {
        #region CTOR
        public AvailableNetworkHolder(NativeWifi.Wlan.WlanAvailableNetwork net)
        {
            this.Network = net;
        }
        #endregion

        #region PROPERTIES
        public NativeWifi.Wlan.WlanAvailableNetwork Network { get; private set; }
        #endregion

        #region System.Object
        public override string ToString()
        {
            return this.Network.dot11Ssid.ToString();
        }
        #endregion
    }
}
