/*
 * Wraps a NativeWifi WLAN interface so it can be listed and identified by text. Identifier picks
 * one label for the adapter, and ToString builds a combined name-and-description string.
 */
using System;
using NativeWifi;

namespace WiScan
{
    public class AdapterHolder
    {
        #region CTOR
        public AdapterHolder(WlanClient.WlanInterface adap)
        {
            this.Adapter = adap;
        }
        #endregion

        #region PROPERTIES
        public WlanClient.WlanInterface Adapter { get; private set; }
        /// <summary>
        /// Falls back from interface name to description to the GUID text, taking the first that is
        /// non-empty; it returns null only when no adapter is held.
        /// </summary>
        public string Identifier
        {
            get
            {
                string s = null;
                if (this.Adapter != null)
                {
                    if (!string.IsNullOrEmpty(this.Adapter.InterfaceName)) { s = this.Adapter.InterfaceName; }
                    else if (!string.IsNullOrEmpty(this.Adapter.InterfaceDescription)) { s = this.Adapter.InterfaceDescription; }
                    else { s = this.Adapter.InterfaceGuid.ToString(); }
                }
                return s;
            }
        }
        #endregion

        #region System.Object
        public override string ToString()
        {
            string sName = null;
            string sDesc = null;
            if (!string.IsNullOrEmpty(this.Adapter.InterfaceName)) { sName = this.Adapter.InterfaceName; }
            if (!string.IsNullOrEmpty(this.Adapter.InterfaceDescription)) { sDesc = this.Adapter.InterfaceDescription; }

            // The GUID is shown only when both name and description are empty; if just one is
            // missing a placeholder fills its slot, e.g. name "Wi-Fi" with no description gives
            // "Wi-Fi (<no description>)".
            if (sName == null && sDesc == null)
            {
                return this.Adapter.InterfaceGuid.ToString();
            }
            else
            {
                if (sName == null) { sName = "<no name>"; }
                if (sDesc == null) { sDesc = "<no description>"; }
                return string.Format("{0} ({1})", sName, sDesc);
            }
        }
        #endregion
    }
}
