/*
 * Fills a list view with the ARP table entries, resizes the window to fit the columns, and lets
 * the user search the cells or copy one cell through a right-click menu. The search works as a
 * cursor: rcFindLast holds the cell where the last match was found. Each Find resumes from there.
 * When nothing more matches, or the search text is edited, the cursor is reset to a fresh start.
 * ResetFind must run before HandleFind, because HandleFind reads rcFindLast; LoadArp calls it
 * first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraTra.Forms;
using ZenraTra.General;

namespace WiScan
{
    public partial class FormArp : Form
    {
        private ARPScanner ArpInfo
        {
            get
            {
                // With no network handler this returns null, and LoadArp then shows an empty
                // table.
                if (Configurator.NetHandler == null)
                {
                    return null;
                }
                return Configurator.NetHandler.ArpInfo;
            }
        }

        public FormArp()
        {
            // InitializeComponent does not create ctxmnu or mnuiCopy, so the constructor builds
            // the context menu itself.
            ctxmnu = new ContextMenu();
            InitializeComponent();
            // Mono lays a tool strip text box out at the width of its text, none when empty.
            tstbxFind.TextBox.MinimumSize = new Size(200, 0);

            mnuiCopy = new MenuItem("Copy");
            mnuiCopy.Click += new EventHandler(this.mnuiCopy_Click);
            
            ctxmnu.MenuItems.Add(mnuiCopy);
        }

        #region features
        private void LoadArp()
        {
            // Clearing the rows makes any earlier search cursor stale, so the search restarts
            // here.
            ResetFind();
            lvwArp.BeginUpdate();
            lvwArp.Items.Clear();
            if (ArpInfo != null)
            {
                foreach (ARPScanner.ArpItem oItem in ArpInfo.Items)
                {
                    // A missing address shows as "<void>" so that each row always has four cells.
                    string strA = (oItem.AdapterAddress == null) ? "<void>" : oItem.AdapterAddress.ToString();
                    string strM = NativeWifi.Wlan.WlanBssEntry.FormatBSSID( oItem.MACAddress);
                    string strI = (oItem.Address == null) ? "<void>" : oItem.Address.ToString();
                    string strS = oItem.Status.ToString();
                    ListViewItem lvi = new ListViewItem(new string[] { strA, strM, strI, strS});
                    lvwArp.Items.Add(lvi);
                }
            }
            this.colhdrIP.Width = 160;
            this.colhdrAdapter.Width = 160;
            this.colhdrMac.Width = 200;
            this.colhdrStatus.Width = 120;
            lvwArp.EndUpdate();

            // The form's width minus the list's width is the space taken by borders. Adding the
            // column widths sizes the form to show every column. For example, a 580-wide form with
            // a 564-wide list gives 16, plus 160+160+200+120, so the form becomes 656 wide.
            int nW = Width - lvwArp.Width;
            foreach (ColumnHeader ch in lvwArp.Columns)
            {
                nW += ch.Width;
            }

            Width = nW;
        }

        private void ResetFind()
        {
            rcFindLast = new LVRowCol(lvwArp);
        }

        private void HandleFind()
        {
            if (string.IsNullOrEmpty(sFindText))
            {
                return;
            }
            // The search starts from the last match, so repeated Finds walk forward through the
            // table. It keeps stepping while Bump returns true, and stops at the first cell
            // containing the text, ignoring case.
            LVRowCol rc = rcFindLast;
            bool bFound = false;
            while (rc.Bump(false))
            {
                string s = rc.Value;
                if (s.Contains(sFindText, StringComparison.CurrentCultureIgnoreCase))
                {
                    bFound = true;
                    break;
                }
            }
            if (bFound)
            {
                ListViewItem lvi = lvwArp.Items[rc.Row];
                lvi.Selected = true;
                rcFindLast = rc;
                lvwArp.SelectedItems[0].EnsureVisible();
                return;
            }
            else
            {
                // When nothing is found the cursor is reset, so the next Find wraps round to the
                // start.
                ResetFind();
            }
        }
        #endregion

        /// <summary>
        /// Context menu
        /// </summary>
        private void mnuiCopy_Click(object sender, EventArgs e)
        {
            // The Tag holds the cell that HandleContextMenu recorded when the menu opened.
            LVRowCol rc = (LVRowCol)mnuiCopy.Tag;
            ListViewItem lvi = lvwArp.Items[rc.Row];
            string s = lvi.SubItems[rc.Col].Text;
            Clipboard.SetText(s);
        }

        private void HandleContextMenu(LVRowCol trc, Point pt)
        {
            // A negative row or column means the point hit no cell, so no menu is shown.
            if (trc.Row < 0 || trc.Col < 0)
            {
                return;
            }
            mnuiCopy.Tag = trc;
            ctxmnu.Show(lvwArp, pt);
        }

        #region lv handlers
        private void FormArp_Load(object sender, EventArgs e)
        {
            LoadArp();
        }

        private void lvwArp_MouseUp(object sender, MouseEventArgs e)
        {
            LVRowCol rc = ListViewHelper.CellFromPoint(lvwArp, e.Location);

            HandleContextMenu(rc, e.Location);
        }
        #endregion

        private void tsbutnFind_Click(object sender, EventArgs e)
        {
            sFindText = this.tstbxFind.TextBox.Text;
            HandleFind();
        }

        private void tstbxFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search, and Handled stops the key from being processed further.
            if (e.KeyChar == '\r')
            {
                sFindText = this.tstbxFind.TextBox.Text;
                HandleFind();
                e.Handled = true;
                return;
            }
            // Any other key may change the text, so the next search starts again from the top.
            ResetFind();
        }
    }
}
