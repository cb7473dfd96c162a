/*
 * Wraps one scanned BSS entry together with its network record and connection flag, and derives
 * display values from it: channel and frequency text from the center frequency, plus SSID, BSSID,
 * link quality and security. The nested Comparer orders holders for lists, either by SSID then
 * strongest signal, or by signal alone.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WiScan
{
    public class BSSHolder
    {
        #region CTOR
        public BSSHolder(NativeWifi.Wlan.WlanBssEntry entry, AvailableNetworkHolder anet, bool bConnected = false)
        {
            this.BssEntry = entry;
            this.Network = anet;
            this.Connected = bConnected;
        }
        #endregion

        #region PROPERTIES
        public bool Connected { get; private set; }
        public NativeWifi.Wlan.WlanBssEntry BssEntry { get; private set; }
        public AvailableNetworkHolder Network { get; private set; }

        public NativeWifi.WLanHelpers.ChannelInfo ChannelInfo
        {
            // Looks up channel data from the entry's center frequency cast to int; the lookup may
            // return null, which Channel turns into -1.
            get { return NativeWifi.WLanHelpers.FindChannelFromKhz((int)this.BssEntry.chCenterFrequency); }
        }

        public int Channel
        {
            get
            {
                NativeWifi.WLanHelpers.ChannelInfo ch = this.ChannelInfo;
                if (ch == null) return -1;
                return ch.Number;
            }
        }

        public string Frequency
        {
            get
            {
                return NativeWifi.WLanHelpers.FormatFrequencyMhz((int)this.BssEntry.chCenterFrequency);
            }
        }

        public string SSIDString
        {
            get { return this.BssEntry.dot11Ssid.ToString(); }
        }

        public string BSSIDString
        {
            get { return this.BssEntry.BSSID; }
        }

        public int Quality
        {
            get { return (int)this.BssEntry.linkQuality; }
        }

        public bool Secured
        {
            // False when no network record is attached, since security comes from the
            // available-network entry rather than from the BSS entry.
            get { return this.Network != null && this.Network.Network.securityEnabled; }
        }
        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("'{0}',{1}", this.SSIDString, this.BSSIDString);
            BSSHint bssh = Configurator.GetEditableAliasHint(this);
            // The alias comes from Configurator's hint for this holder and is appended only when
            // non-empty, e.g. "'Lab',<BSSID>, ('Desk'), Not connected".
            if (!string.IsNullOrEmpty(bssh.Alias))
            {
                sb.AppendFormat(", ('{0}')", bssh.Alias);
            }
            sb.AppendFormat(", {0}", this.Connected ? "Connected" : "Not connected");

            return sb.ToString();
        }

         #region METHODS
        #region IComparer<BSSHolder>
        public class Comparer : IComparer<BSSHolder>
        {
            public enum EMode 
            { 
                Standard, // all of ssid, quality
                SignalStrength, // quality only
                Max // sentinel
            }

            #region CTOR
            public Comparer(EMode emd = EMode.Standard)
            {
                // Max only marks the end of the enum and is rejected as a mode.
                if (emd == EMode.Max) throw new ApplicationException("BSSHolder.Comparer: invalid mode");
                this.Mode = emd;
            }
            #endregion

            #region PROPERTIES
            public EMode Mode { get; private set; }
            #endregion

            #region METHODS
            int IComparer<BSSHolder>.Compare(BSSHolder x, BSSHolder y)
            {
                int i = 0;
                if (this.Mode == EMode.Standard)
                {
                    // Standard mode orders by SSID first, using culture-sensitive string.Compare;
                    // SignalStrength skips this step, so i stays 0.
                    i = string.Compare(x.SSIDString, y.SSIDString);
                }

                if (i == 0)
                {
                    // Ties fall to quality in descending order: quality 80 against 40 gives -1, so
                    // the stronger entry sorts first.
                    i = (x.Quality < y.Quality)
                        ? (+1)
                        : (x.Quality > y.Quality)
                            ? (-1) : (0);
                }
                return i;
            }
        #endregion
        }
        #endregion
        #endregion
    }
}
