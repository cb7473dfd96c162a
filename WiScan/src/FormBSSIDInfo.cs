/*
 * Shows the details of one scanned access point in a dialog and, when editing is enabled, lets the
 * user change its alias, notes and IP address. The constructor takes an editable copy of the
 * stored hint and resolves an address, preferring the one the network handler reports. Load fills
 * the boxes and then clears the change flags that those assignments raised. TextChanged handlers
 * mark edits, IP validation parses the typed address, and the OK click writes the copy back
 * through Configurator.SetAliasHint, which stores it by BSSID and raises the alias event only when
 * the hint differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Runtime;
using System.Windows.Forms;

using ZenraTra.General;

namespace WiScan
{
    public partial class FormBSSIDInfo : Form
    {
        public BSSHolder BssEntry { get; private set; }
        public BSSHint Hint { get; private set; }
        public IPAddress Address { get; private set; }
        /// <summary>
        /// True when the network handler supplied an address; the IP box then stays read-only and
        /// the hint's address is only a fallback.
        /// </summary>
        private bool AddressFixed { get; set; }
        public bool Edited { get; private set; }
        private bool EditEnabled { get; set; }

        public FormBSSIDInfo(BSSHolder bsse, bool bEnableEdit)
        {
            LinqHelpers.ThrowIfNull(bsse, "bsse");
            BssEntry = bsse;
            Hint = Configurator.GetEditableAliasHint(BssEntry);
            Address = Configurator.NetHandler.GetIPAddress(bsse.BssEntry, false);
            AddressFixed = Address != null;
            IPAddress ip;
            // The hint's stored address is used only when the handler found none and
            // VerifyIPAddress accepts the stored string.
            if (!AddressFixed && BSSHint.VerifyIPAddress(Hint.Address, out ip))
            {
                Address = ip;
            }
            Edited = false;
            EditEnabled = bEnableEdit;
            InitializeComponent();
        }

        private void FormBSSIDInfo_Load(object sender, EventArgs e)
        {
            string sOrigText = string.Format("{0}: {1}", Text, BssEntry.BssEntry.BSSID);
            this.Text = sOrigText;
            tbxBSSID.Text = BssEntry.BSSIDString;
            tbxSSID.Text = BssEntry.SSIDString;
            tbxQuality.Text = BssEntry.Quality.ToString();
            tbxChannel.Text = BssEntry.Channel.ToString();
            tbxPhysID.Text = string.Format("{0}", BssEntry.BssEntry.phyId);
            tbxIPAddress.Text = Address == null ? Hint.Address : Address.ToString();
            tbxAlias.Text = Hint.Alias;
            tbxNotes.Text = Hint.Note;
            // This must follow the Text assignments above, because each assignment fires
            // TextChanged, which sets these flags and Edited to true. The IP flag is cast to bool
            // during validation and on OK, so it must never be left null.
            tbxIPAddress.Tag = tbxNotes.Tag = tbxAlias.Tag = Edited = false;
            tbxSecurity.Text = null;
            ckbxConnected.Checked = BssEntry.Connected;
            ckbxConnected.Enabled = false;
            if (BssEntry.Network != null)
            {
                string sSecurity = string.Format("{0}, {1}",
                                                 BssEntry.Network.Network.dot11DefaultAuthAlgorithm,
                                                 BssEntry.Network.Network.dot11DefaultCipherAlgorithm);
                tbxSecurity.Text = sSecurity;
            }
            if (EditEnabled)
            {
                tbxNotes.ReadOnly = tbxAlias.ReadOnly = false;
                // Alias and notes become editable, but the IP box only when no handler address
                // exists.
                tbxIPAddress.ReadOnly = AddressFixed;
                tbxNotes.BackColor = tbxAlias.BackColor = Color.BlanchedAlmond;
                butnCancel.Visible = true;
                butnClose.Text = "OK";
            }
            else
            {
                tbxNotes.BackColor = tbxAlias.BackColor = tbxBSSID.BackColor;
                tbxNotes.ReadOnly = tbxIPAddress.ReadOnly = tbxAlias.ReadOnly = true;
                butnCancel.Visible = false;
                butnClose.Text = "Close";
            }
            tbxIPAddress.BackColor = EditEnabled && !AddressFixed ? Color.BlanchedAlmond : tbxBSSID.BackColor;
        }

        private void FormBSSIDInfo_Activated(object sender, EventArgs e)
        {
        }

        private void butnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void butnClose_Click(object sender, EventArgs e)
        {
            // With AutoValidate disabled, validation runs only here; setting DialogResult to None
            // keeps the dialog open after a rejected address.
            if (!ValidateChildren())
            {
                DialogResult = DialogResult.None;
                return;
            }
            if (EditEnabled && Edited)
            {
                Hint.Alias = getSafeText(tbxAlias);
                Hint.Note = getSafeText(tbxNotes);
                // The address is written back only if the IP text changed, so an untouched box
                // leaves the hint's stored address as it was.
                if ((bool)tbxIPAddress.Tag)
                {
                    Hint.Address = Address == null ? null : Address.ToString();
                }
                // Store it by BSSID, but passing null will have the effect of deleting it.
                Configurator.SetAliasHint(BssEntry, Hint);
            }
            // OK tells the caller something was edited; an unedited dialog returns Cancel even
            // when closed with the OK button.
            DialogResult = Edited ? DialogResult.OK : DialogResult.Cancel;
        }

        private void butnNets_Click(object sender, EventArgs e)
        {
            Configurator.DisplayNetworksDialog(BssEntry);
        }

        private void tbxIPAddress_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = false;

            // Unchanged IP text skips parsing, so the address found in the constructor stays as it
            // is.
            if (!(bool)tbxIPAddress.Tag)
            {
                return;
            }

            System.Net.IPAddress ip = null;

            // Empty text leaves ip null and is accepted, so Address becomes null and on OK the
            // hint's address is cleared.
            if (!string.IsNullOrEmpty(tbxIPAddress.Text))
            {
                e.Cancel = !System.Net.IPAddress.TryParse(tbxIPAddress.Text, out ip)
                            || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork;
            }

            if (e.Cancel)
            {
                tbxIPAddress.Tag = false;
                MessageBox.Show(this, "Invalid IP address", "IP Address Error");
            }
            else
            {
                Address = ip;
            }
        }

        private void tbxIPAddress_Validated(object sender, EventArgs e)
        {
            // Runs only after Validating did not cancel; a changed, valid IP marks the dialog as
            // edited.
            Edited |= (bool)tbxIPAddress.Tag;
        }

        private void tbxNotes_TextChanged(object sender, EventArgs e)
        {
            Edited = true;
            tbxNotes.Tag = true;
        }

        private void tbxAlias_TextChanged(object sender, EventArgs e)
        {
            Edited = true;
        }

        private string getSafeText(TextBox tbx)
        {
            // Null or empty text becomes null, other text is trimmed, so " home " gives "home" and
            // "   " gives an empty string.
            return string.IsNullOrEmpty(tbx.Text) ? null : tbx.Text.Trim();
        }

        private void tbxIPAddress_TextChanged(object sender, EventArgs e)
        {
            Edited = true;
            tbxIPAddress.Tag = true;
        }
    }
}
