/*
 * User control showing one scanned BSS entry: a header line with SSID, BSSID, channel and
 * frequency, a signal bar, a lock icon, and a line with address and quality. On Load it fetches
 * the alias and IP address, draws itself, and subscribes to Configurator's static alias-change
 * event, unsubscribing when its handle is destroyed. A double-click on the control or on its
 * labels or signal bar edits the alias through a naming dialog; the info button opens a details
 * dialog and the lock opens the networks dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using ZenraTra.General;

namespace WiScan
{
    public partial class UCBss : UserControl
    {
        #region CTOR
        /// <exception cref="ArgumentNullException">holder</exception>
        /// <param name="holder"> Must be non-null</param>
        public UCBss(BSSHolder holder)
        {
            // Throws ArgumentNullException for a null holder before any state is set.
            LinqHelpers.ThrowIfNull(holder, "holder");

            // The handler is read once here, so later changes to Configurator.NetHandler do not
            // reach this control.
            this.Handler = Configurator.NetHandler;
            this.BssEntry = holder;
            this.Alias = null;
            this.Address = null;

            InitializeComponent();
        }
        #endregion

        #region PROPERTIES
        public BSSHolder BssEntry { get; private set; }
        public NetworkHandler Handler { get; private set; }
        private IPAddress Address { get; set; }
        private string Alias { get; set; }

        public bool IsConnected { get { return BssEntry.Connected; } }
        #endregion

        #region RESOURCES
        protected static Image imgLock;
        protected static Image imgUnlock;

        static UCBss()
        {
            // Loaded once for all instances; RefreshDisplay picks between the two images by the
            // entry's Secured flag.
            imgLock = Configurator.GetImageByName("lock_24.png", false);
            imgUnlock = Configurator.GetImageByName("unlock_24.png", false);
        }
        #endregion

        #region HELPERS
        public void RefreshDisplay()
        {
            this.lblDesc.Text = string.Format(
                "SSID {0}, BSSID {1}, Channel {2}, Frequency {3}mHz",
                this.BssEntry.SSIDString, this.BssEntry.BSSIDString, this.BssEntry.Channel, this.BssEntry.Frequency
                );

            StringBuilder sbBotm = new StringBuilder();
            // The address part is left out while Address is null, as it is before Load runs.
            if (this.Address != null)
            {
                sbBotm.AppendFormat("IPv4 Address {0}, ", this.Address);
            }
            sbBotm.AppendFormat("Signal Quality = {0}", this.BssEntry.Quality);
            this.lblBotm.Text = sbBotm.ToString();
            this.pbxLock.Image = (this.BssEntry.Secured) ? (imgLock) : (imgUnlock);

            this.Refresh();
        }

        private void GetBssData()
        {
            BSSHint hint = Configurator.GetEditableAliasHint(this.BssEntry);
            this.Alias = hint.Alias;

            this.Address = this.Handler.GetIPAddress(this.BssEntry.BssEntry, true);
        }

        private void UCBss_Load(object sender, EventArgs e)
        {
            GetBssData();
            RefreshDisplay();
            // Subscribing only at run time keeps the designer from attaching to the static event,
            // and the HandleDestroyed handler removes the subscription so the static event does
            // not keep this control after its window is gone.
            if (!this.DesignMode)
            {
                Configurator.AliasChangedEvent += new Configurator.AliasChanged(AliasChangedEvent);
                this.HandleDestroyed += new EventHandler(UCBss_HandleDestroyed);
            }
        }

        private void UCBss_HandleDestroyed(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                Configurator.AliasChangedEvent -= AliasChangedEvent;
            }
        }

        private void AliasChangedEvent(BSSHolder bssh)
        {
            // Reference comparison: only the control built for this exact holder reloads its alias
            // and address.
            if (bssh == this.BssEntry)
            {
                this.GetBssData();
                this.RefreshDisplay();
                this.Refresh();
            }
        }

        private void UCBss_Resize(object sender, EventArgs e)
        {
            RefreshDisplay();
        }

        private void pbxStrength_Paint(object sender, PaintEventArgs e)
        {
            // Bar colour is green-yellow for the connected BSS, yellow for another BSS that shares
            // the connected SSID (compared ignoring case), and fuchsia otherwise.
            Color clrFG = Color.Fuchsia;
            if (this.IsConnected)
            {
                clrFG = Color.GreenYellow;
            }
            else if (string.Compare(this.BssEntry.SSIDString, this.Handler.ConnectedSSID, true) == 0)
            {
                clrFG = Color.Yellow;
            }

            Rectangle rcDisplay = new Rectangle(new Point(0, 0), this.pbxStrength.Size);

            using (SolidBrush brushFG = new SolidBrush(clrFG))
            using (SolidBrush brushBG = new SolidBrush(Color.Maroon))
            using (SolidBrush brush = new SolidBrush(Color.Black))
            using (Pen pen = new Pen(Color.Black, 2.0F))
            {
                e.Graphics.FillRectangle(brushBG, rcDisplay);

                // decide upon what proportion to draw, and draw it
                int iWidthMax = rcDisplay.Width; // full strength
                // Multiplying before dividing keeps integer precision: a width of 476 at quality
                // 60 gives 28560 / 100 = 285 pixels.
                int iWidthActual = iWidthMax * this.BssEntry.Quality / 100; // actual strength
                rcDisplay.Width = iWidthActual;
                e.Graphics.FillRectangle(brushFG, rcDisplay);

                // draw a border around it
                e.Graphics.DrawRectangle(pen, rcDisplay);

                if (!string.IsNullOrEmpty(this.Alias))
                {
                    using (StringFormat sfmt = new StringFormat())
                    {
                        sfmt.LineAlignment = StringAlignment.Center;
                        sfmt.Alignment = StringAlignment.Center;
                        // rcDisplay has been narrowed to the filled width, so the alias is centred
                        // over the filled part of the bar rather than over the whole box.
                        e.Graphics.DrawString(this.Alias, this.lblDesc.Font, brush, rcDisplay, sfmt);
                    }
                }
            }
        }

        private void HandleDoubleClick()
        {
            // Edits the alias on the hint Configurator returns and stores it back through
            // SetAliasHint only when the dialog ends with OK.
            BSSHint hint = Configurator.GetEditableAliasHint(BssEntry);
            using (FormNamer frmnamer = new FormNamer(hint.Alias))
            {
                DialogResult res = frmnamer.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    hint.Alias = frmnamer.Alias;
                    Configurator.SetAliasHint(this.BssEntry, hint);
                }
            }
        }

        private void HandleShowInfo()
        {
            using (FormBSSIDInfo frminfo = new FormBSSIDInfo(this.BssEntry, true))
            {
                frminfo.ShowDialog(this);
            }
        }
        #endregion

        #region EVENTS

        #region INTERNAL
        private void UCBss_DoubleClick(object sender, EventArgs e)
        {
            HandleDoubleClick();
        }

        private void lblDesc_DoubleClick(object sender, EventArgs e)
        {
            HandleDoubleClick();
        }

        private void pbxStrength_DoubleClick(object sender, EventArgs e)
        {
            HandleDoubleClick();
        }

        private void lblBotm_DoubleClick(object sender, EventArgs e)
        {
            HandleDoubleClick();
        }

        private void butnInfo_Click(object sender, EventArgs e)
        {
            HandleShowInfo();
        }

        private void pbxLock_Click(object sender, EventArgs e)
        {
            // The lock icon passes this holder to Configurator's networks dialog.
            Configurator.DisplayNetworksDialog(this.BssEntry);
        }
        #endregion
        #endregion
    }
}
