/*
 * Main window. On load it reads the settings and closes if they fail or the EULA is declined;
 * otherwise it fills the adapter list, starts the rescan timer and scans once. Each rescan selects
 * the chosen adapter in the shared Configurator.NetHandler, rescans it, rebuilds one UCBss bar per
 * BSS at or above the minimum signal strength, and writes the connection and IP details to the
 * status line. The timer, the Rescan button and a change of adapter all lead to Rescan, while
 * accepted options only redraw the bars from the last scan. Settings are saved on closing once
 * they have loaded.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

using NativeWifi;

namespace WiScan
{
    /// <summary>
    /// Main window: the adapters to choose from, a bar for each BSS the chosen adapter sees, and
    /// the adapter's connection in the status line.
    /// </summary>
    public partial class FormWiScan : Form
    {
        /// <summary>
        /// While above zero, tscbxAdapters_SelectedIndexChanged neither stores nor rescans, as the
        /// list is being filled.
        /// </summary>
        private int cFiddle = 0;
        /// <summary>
        /// Settings are saved on closing only once loaded, so a file that failed to load is kept.
        /// </summary>
        private bool bSettingsLoaded = false;

        public FormWiScan()
        {
            InitializeComponent();
        }

        #region HELPERS
        private void SaveSettings()
        {
            string sMsg;
            // A false return shows sMsg in a message box owned by this window; the window stays
            // open.
            if (!Configurator.Current.Save(out sMsg))
            {
                MessageBox.Show(this, sMsg, "WiScan Settings Error");
            }
        }

        private void StartRescanTimer()
        {
            // The cycle time is read on every start, so a changed option or the tick's one-second
            // retry is replaced by the configured period; for example, 30 seconds gives an
            // Interval of 30000.
            tmrRescan.Interval = (int)Configurator.Current.RescanCycleTime.TotalMilliseconds;
            tmrRescan.Start();
        }

        private void LoadAdapters()
        {
            // Raised around the fill so that clearing the items and setting SelectedIndex neither
            // store a selection nor start a rescan; after Clear the handler would cast a null
            // SelectedItem.
            cFiddle++;
            tscbxAdapters.Items.Clear();
            // Items.Count before each Add is the index that adapter gets, so a saved identifier
            // matching the third adapter gives 2; with no match the first adapter, index 0, is
            // chosen.
            int iSelect = 0;
            foreach (WlanClient.WlanInterface adapter in Configurator.NetHandler.Adapters)
            {
                AdapterHolder ah = new AdapterHolder(adapter);
                if (ah.Identifier == Configurator.Current.SelectedAdapterIndentifier)
                {
                    iSelect = tscbxAdapters.Items.Count;
                }
                tscbxAdapters.Items.Add(ah);
            }
            // With no adapters nothing is selected, so Rescan passes null to SelectAdapter.
            if (tscbxAdapters.Items.Count > 0)
            {
                tscbxAdapters.SelectedIndex = iSelect;
            }
            cFiddle--;
        }

        /// <summary>
        /// A failed scan shows its message in the status line; the list is shown all the same.
        /// </summary>
        private void Rescan()
        {
            // Stays null on success, so the status line then carries no error text.
            string sError = null;
            try
            {
                AdapterHolder ah = tscbxAdapters.SelectedItem as AdapterHolder;
                // Selecting the adapter refreshes its available networks.
                Configurator.NetHandler.SelectAdapter(ah == null ? null : ah.Adapter);
                Configurator.NetHandler.Rescan();
            }
            catch (Exception ex)
            {
                sError = ex.Message;
            }
            RefreshBssList();
            RefreshStatus(sError);
        }

        private void RefreshBssList()
        {
            // Layout is suspended while bars are removed and added, so docking is worked out once
            // at ResumeLayout.
            pnlBss.SuspendLayout();
            // Disposing a control removes it from pnlBss.Controls, so index 0 is always the next
            // bar and the loop ends when the panel is empty.
            while (pnlBss.Controls.Count > 0)
            {
                pnlBss.Controls[0].Dispose();
            }
            // Without a selected adapter the panel is left empty.
            if (Configurator.NetHandler.SelectedAdapter != null)
            {
                int iRow = 0;
                foreach (BSSHolder bssh in Configurator.NetHandler.GetSortedBssList())
                {
                    // Skipped BSSs don't advance iRow, so the stripes alternate among the bars
                    // actually shown.
                    if (bssh.Quality < Configurator.Current.MinimumSignalStrength)
                    {
                        continue;
                    }
                    UCBss uc = new UCBss(bssh);
                    uc.Dock = DockStyle.Top;
                    // The second, fourth and later even-numbered shown bars get the stripe colour;
                    // the others keep the default background.
                    if (Configurator.Current.StripedBackground && iRow % 2 == 1)
                    {
                        uc.BackColor = Color.LightSteelBlue;
                    }
                    pnlBss.Controls.Add(uc);
                    // Docking stacks from the back of the z-order, so each new bar goes to the front
                    // to come below the ones before it.
                    uc.BringToFront();
                    iRow++;
                }
            }
            pnlBss.ResumeLayout();
        }

        private void RefreshStatus(string sError)
        {
            StringBuilder sb = new StringBuilder();
            // An error comes first, followed by a space, for example "Scan failed. Connected:
            // none".
            if (sError != null)
            {
                sb.AppendFormat("{0} ", sError);
            }
            sb.AppendFormat("Connected: {0}", Configurator.NetHandler.ConnectedSSID ?? "none");
            WlanClient.WlanInterface adapter = Configurator.NetHandler.SelectedAdapter;
            NetworkInterface ni = adapter == null ? null : adapter.NetworkInterface;
            // IP details are added only when the selected adapter has a NetworkInterface.
            if (ni != null)
            {
                IPInterfaceProperties ipp = ni.GetIPProperties();
                sb.AppendFormat("; IP {0}; Gateways {1}; DNS {2}; Multicast {3}",
                    Displayers.UnicastInformation(ipp.UnicastAddresses),
                    Displayers.GatewayInformation(ipp.GatewayAddresses),
                    Displayers.Addresses(ipp.DnsAddresses),
                    Displayers.MulticastInformation(ipp.MulticastAddresses));
            }
            tsslStatus.Text = sb.ToString();
        }
        #endregion

        #region EVENTS
        private void FormWiScan_Load(object sender, EventArgs e)
        {
            string sMsg = null;
            try
            {
                // sMsg is declared outside the try, so a message that Load set before throwing is
                // shown in preference to the exception's own.
                Configurator.Load(out sMsg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(sMsg ?? ex.Message, "WiScan Settings Error");
                // bSettingsLoaded is still false here, so the closing handler doesn't write over
                // the settings file that failed to load.
                Close();
                return;
            }
            bSettingsLoaded = true;
            if (Configurator.Current.EulaState != Configurator.EEulaState.Accepted)
            {
                using (FormEula frmEula = new FormEula())
                {
                    // Anything but OK counts as declined. The answer is saved before a possible
                    // Close, so only a state other than Accepted asks again on the next start.
                    bool bAccepted = frmEula.ShowDialog() == DialogResult.OK;
                    Configurator.Current.EulaState = bAccepted ? Configurator.EEulaState.Accepted : Configurator.EEulaState.Declined;
                    SaveSettings();
                    if (!bAccepted)
                    {
                        Close();
                        return;
                    }
                }
            }
            // The handler is refreshed before its Adapters are listed, and the list is filled
            // before Rescan reads its selection.
            Configurator.RefreshNetworkHandler();
            LoadAdapters();
            StartRescanTimer();
            Rescan();
        }

        private void FormWiScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopped first so that no tick rescans while the window closes.
            tmrRescan.Stop();
            if (bSettingsLoaded)
            {
                SaveSettings();
            }
        }

        private void tscbxAdapters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cFiddle > 0)
            {
                return;
            }
            // Stored in the settings so that LoadAdapters picks this adapter again the next time
            // it fills the list.
            Configurator.Current.SelectedAdapterIndentifier = ((AdapterHolder)tscbxAdapters.SelectedItem).Identifier;
            Rescan();
        }

        /// <summary>
        /// While one of the program's dialogs is open the rescan waits, looking again every second.
        /// </summary>
        private void tmrRescan_Tick(object sender, EventArgs e)
        {
            // The main window is one of the open forms, so a count above one means another form is
            // open; the tick then retries after 1000 ms instead of scanning.
            if (Application.OpenForms.Count > 1)
            {
                tmrRescan.Interval = 1000;
                return;
            }
            // Restores the configured interval, undoing any one-second retry.
            StartRescanTimer();
            Rescan();
        }

        private void tsbutnRescan_Click(object sender, EventArgs e)
        {
            Rescan();
        }

        private void tsbutnNetworks_Click(object sender, EventArgs e)
        {
            Configurator.DisplayNetworksDialog();
        }

        private void tsbutnArp_Click(object sender, EventArgs e)
        {
            using (FormArp frmArp = new FormArp())
            {
                frmArp.ShowDialog(this);
            }
        }

        private void tsbutnOptions_Click(object sender, EventArgs e)
        {
            using (FormOptions frmOptions = new FormOptions())
            {
                if (frmOptions.ShowDialog(this) == DialogResult.OK)
                {
                    // After OK the timer restarts with the possibly new cycle time and the bars
                    // are redrawn with the new threshold and striping from the last scan, without
                    // scanning again.
                    SaveSettings();
                    StartRescanTimer();
                    RefreshBssList();
                }
            }
        }

        private void tsbutnAbout_Click(object sender, EventArgs e)
        {
            using (FormAbout frmAbout = new FormAbout())
            {
                frmAbout.ShowDialog(this);
            }
        }
        #endregion
    }
}
