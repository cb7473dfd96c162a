using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using ZenraTra.Config;
using ZenraTra.Forms;
using ZenraTra.General;

using static NativeWifi.Wlan;

namespace WiScan
{
    /// <exclude/>
    public class Configurator : XMLConfig
    {
        public static Configurator Current { get; private set; }
        public static NetworkHandler NetHandler { get; private set; }

        public delegate void AliasChanged(BSSHolder bssh);
        private static AliasChanged aliasChangedHandlers = null;
        /// <summary>
        /// Add and remove use a compare-exchange loop instead of a lock. If another thread replaced
        /// aliasChangedHandlers between the read and the exchange, the combine is redone on the new
        /// value so no handler is lost.
        /// </summary>
        public static event AliasChanged AliasChangedEvent
        {
            add
            {
                AliasChanged newh;
                AliasChanged oldh;
                do
                {
                    oldh = aliasChangedHandlers;
                    newh = (AliasChanged)Delegate.Combine(oldh, value);
                }
                    while (Interlocked.CompareExchange(ref aliasChangedHandlers, newh, oldh) != oldh);
            }
            remove
            {
                AliasChanged newh;
                AliasChanged oldh;
                do
                {
                    oldh = aliasChangedHandlers;
                    newh = (AliasChanged)Delegate.Remove(oldh, value);
                }
                    while (Interlocked.CompareExchange(ref aliasChangedHandlers, newh, oldh) != oldh);
            }
        }

        //--------------------------------------------------------------------------
        // Get a BSSHint from the aliases stored by BSSID only.
        public static BSSHint GetAliasHint(BSSHolder bsse)
        {
            return Current.GetBssidHint(bsse.BssEntry.dot11Bssid);
        }

        public static BSSHint GetEditableAliasHint(BSSHolder bsse)
        {
            return new BSSHint(GetAliasHint(bsse));
        }

        // Store a BSSHint by BSSID and raise the AliasChanged event if the hint has changed.
        public static void SetAliasHint(BSSHolder bsse, BSSHint bssh)
        {
            // A void hint is stored as null, which deletes the BSSID entry instead of keeping an
            // empty one.
            if (bssh != null && bssh.IsVoid)
            {
                bssh = null;
            }
            // The original is read before the store, since the store replaces or removes this
            // entry.
            BSSHint bsshOrig = GetAliasHint(bsse);
            Current.SetBssidHint(bsse.BssEntry.dot11Bssid, bssh);

            // Only raise the event if the hint has changed.
            BSSHint bssh1 = new BSSHint(bsshOrig);
            // Both sides are wrapped in fresh copies so that a null original or a null new hint
            // can still be compared.
            BSSHint bssh2 = new BSSHint(bssh);
            if (bssh1 != bssh2)
            {
                aliasChangedHandlers(bsse);
            }
        }
        //--------------------------------------------------------------------------
        // 'imgName': no extension or path.  Full resource name is implied from 'imgName'.
        //     For example, "myimage" becomes "WiScan.Images.myimage.png".
        // note: Caller must call the 'Dispose' method of the returned Image.
        public static Image GetImageByName(string imgName, bool bDisposeStream = false)
        {
            string resName = UtilitySerializer.ResourceName(imgName, "Images");
            // Resources are read from the assembly that holds FormWiScan. A missing resource
            // returns null rather than throwing.
            Stream stream = typeof(FormWiScan).Assembly.GetManifestResourceStream(resName);
            if (stream == null)
            {
                return null;
            }
            Image img = Image.FromStream(stream);
            // Image.FromStream needs its stream open while the image is in use, so passing false
            // leaves closing the stream to the caller.
            if (bDisposeStream)
            {
                stream.Close();
                stream.Dispose();
            }
            return img;
        }
        //--------------------------------------------------------------------------
        // 'sRes' is a full resource name.  For example, "WiScan.Images.myimage.png".
        // 'sRes' is not normally created by the user.  Use the 'GetImageByName()' method instead.
        // note: Caller must call the 'Close' method of the returned Stream.
        // note: Caller must call the 'Dispose' method of the returned Stream.
        public static Stream GetResourceStream(string sRes)
        {
            string resName = UtilitySerializer.ResourceName(sRes, null);
            return typeof(FormWiScan).Assembly.GetManifestResourceStream(resName);
        }

        /// <summary>
        /// The old handler is disposed before a new one is built, so two handlers never exist at
        /// once.
        /// </summary>
        public static void RefreshNetworkHandler()
        {
            if (NetHandler != null)
            {
                NetHandler.Dispose();
                NetHandler = null;
            }
            NetHandler = new NetworkHandler();
        }

        public static void DisplayNetworksDialog(BSSHolder bssh = null)
        {
            using (FormAvailNets f = new FormAvailNets(bssh))
            {
                f.ShowDialog();
            }
        }

        // 'Current' is assigned the only instance of the Configurator.
        static Configurator()
        {
            Configurator.ApplyVersionInfo = false;
            Current = null;
            NetHandler = null;
        }

        /// <summary>
        /// Without a file, the constructor defaults are used, and a failed load throws.
        /// </summary>
        public static void Load(out string sErrorMessage)
        {
            sErrorMessage = null;
            Configurator cfgNew = new Configurator();
            string sPathFile = cfgNew.DefaultDocumentFileNamePath();
            if (File.Exists(sPathFile))
            {
                if (!(UtilitySerializer.Load<Configurator>(sPathFile, null, out cfgNew, out sErrorMessage)))
                {
                    throw new ApplicationException("Configurator: internal error in XMLConfig loading.");
                }
            }

            Current = cfgNew;
        }

        /// <summary>
        /// The rescan interval ranges from 30 seconds to 10 minutes, with a default of 1 minute.
        /// </summary>
        public static TimeSpan RescanCycleMinimum { get { return new TimeSpan(0, 0, 30); } }
        public static TimeSpan RescanCycleMaximum { get { return new TimeSpan(0, 10, 0); } }
        public static TimeSpan RescanCycleDefault { get { return new TimeSpan(0, 1, 0); } }

        public enum EEulaState
        {
            /// <summary>Haven't asked the user for anything yet.</summary>
            Ask,
            /// <summary>User has accepted the terms of the EULA.</summary>
            Accepted,
            /// <summary>User has declined the terms of the EULA.</summary>
            Declined
        }

        public int MinimumSignalStrength { get; set; }
        public bool AnimatedBeacons { get; set; }
        public EEulaState EulaState { get; set; }
        public bool ShowMenus { get; set; }

        public bool USAOnly { get; set; }

        /// <summary>
        /// This property is not serialized itself; the value is persisted through RescanCycleTicks
        /// at 100 ns per tick, so the 1-minute default is stored as 600000000.
        /// </summary>
        [XmlIgnore]
        public TimeSpan RescanCycleTime { get { return new TimeSpan(RescanCycleTicks); } set { iRescanCycleTicks = value.Ticks; } }

        public long RescanCycleTicks { get { return iRescanCycleTicks; } set { iRescanCycleTicks = value; } }
        protected long iRescanCycleTicks;

        public bool StripedBackground { get; set; }
        public bool ShowFrequencies { get; set; }
        public bool UnifyARPNetworks { get; set; }

        public int MACComparisonDelta {get;set;}

        public SerializableDictionary<long, BSSHint> DictBssids = new SerializableDictionary<long, BSSHint>();

        /// <summary>
        /// User has selected a WiFi adapter in the current session.
        /// </summary>
        public string SelectedAdapterIndentifier { get; set; }

        public Configurator()
        {
            EulaState = EEulaState.Ask;
            SelectedAdapterIndentifier = null;

            // Every new instance replaces Current.
            Current = this;

            MinimumSignalStrength = 0;
            AnimatedBeacons = true;
            StripedBackground = true;
            ShowFrequencies = true;
            ShowMenus = false;
            USAOnly = true;
            RescanCycleTime = Configurator.RescanCycleDefault;
            MACComparisonDelta = 0;
            UnifyARPNetworks = false;
        }

        /// <summary>
        /// This replaces all aliases without raising AliasChangedEvent.
        /// </summary>
        public void ResetAllAliases()
        {
            DictBssids = new SerializableDictionary<long, BSSHint>();
        }

        /// <summary>
        /// This returns the stored instance, not a copy, so changing it alters the configuration
        /// directly; editors use GetEditableAliasHint. It returns null when the BSSID has no entry.
        /// </summary>
        public BSSHint GetBssidHint(byte[] bssid)
        {
            long lBSSID = WlanBssEntry.ConvertBSSID(bssid);
            BSSHint bssh;
            if (DictBssids.TryGetValue(lBSSID, out bssh))
            {
                return bssh;
            }
            return null;
        }

        // Remove the entry if 'bssh' is null.
        public void SetBssidHint(byte[] bssid, BSSHint bssh = null)
        {
            LinqHelpers.ThrowIfNull(bssid, "bssid");
            long lBSSID = WlanBssEntry.ConvertBSSID(bssid);
            if (DictBssids.ContainsKey(lBSSID))
            {
                DictBssids.Remove(lBSSID);
            }
            if (bssh != null)
            {
                DictBssids[lBSSID] = bssh;
            }
        }

        protected override void OnAfterLoading()
        {
            // Validate values.
            if (RescanCycleTime < RescanCycleMinimum || RescanCycleTime > RescanCycleMaximum)
            {
                RescanCycleTime = RescanCycleDefault;
            }
            base.OnAfterLoading();
        }
    }
}
