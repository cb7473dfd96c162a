/*
 * Wraps a NativeWifi connection-attributes record for display, with ToString giving the SSID of
 * the association that the record describes.
 */
using System;
using NativeWifi;

namespace WiScan
{
    public class ConnectionAttributesHolder
    {
        #region CTOR
        public ConnectionAttributesHolder(NativeWifi.Wlan.WlanConnectionAttributes attr)
        {
            this.Attributes = attr;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Read-only from outside; it is set once, in the constructor.
        /// </summary>
        public NativeWifi.Wlan.WlanConnectionAttributes Attributes { get; private set; }
        #endregion

        #region System.Object
        public override string ToString()
        {
            return this.Attributes.wlanAssociationAttributes.dot11Ssid.ToString();
        }
        #endregion
    }
}
