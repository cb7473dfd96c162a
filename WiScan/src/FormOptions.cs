/*
 * Shows the application settings from Configurator.Current in dialog controls and writes them back
 * only when OK is pressed. Load copies each setting into its control and clamps the rescan
 * interval to the allowed range. The two trackbar labels show the current value and are refreshed
 * as the user scrolls. An alias reset is only recorded on the reset button and applied on OK, so
 * Cancel discards it.
 */
using System;
using System.Windows.Forms;

namespace WiScan
{
    // provides settings to control application defaults
    public partial class FormOptions : Form
    {
        /// <summary>
        /// Counter that is nonzero while Load writes control values; the Scroll handlers skip their
        /// label updates during that time.
        /// </summary>
        private int cFiddle = 0;
        /// <summary>
        /// Set by the reset button. OK then calls ResetAllAliases; Cancel leaves the aliases.
        /// </summary>
        private bool bResetAliases = false;

        public FormOptions()
        {
            InitializeComponent();
        }

        private void SetTrackText()
        {
            string s = string.Format("Minimum relevant beacon signal is {0}%", tbarSignal.Value);
            this.lblTrack.Text = s;
        }
                
        private void SetCycleText()
        {
            // The trackbar value is in seconds, so 90 is shown as "00:01:30".
            TimeSpan ts = new TimeSpan(0, 0, tbarCycle.Value);
            string s = string.Format("Rescan cycle: {0}", ts.ToString());
            this.lblCycle.Text = s;
        }

        private void butnOK_Click(object sender, EventArgs e)
        {
            Configurator.Current.AnimatedBeacons = this.ckbxAnimated.Checked;
            Configurator.Current.ShowFrequencies = this.ckbxFrequencies.Checked;
            Configurator.Current.StripedBackground = this.ckbxStripes.Checked;
            Configurator.Current.MinimumSignalStrength = this.tbarSignal.Value;
            Configurator.Current.RescanCycleTime = new TimeSpan(0, 0, this.tbarCycle.Value);
            // Index 0 is "None" and index 1 is "USA Only", so any selection above 0 turns the
            // restriction on.
            Configurator.Current.USAOnly = this.cbxRestrict.SelectedIndex > 0;
            Configurator.Current.UnifyARPNetworks = this.ckbxUnify.Checked;
            // The spinner's value is a decimal limited to 0–255, so converting it to int cannot
            // overflow.
            Configurator.Current.MACComparisonDelta = Convert.ToInt32(this.nudMacDelta.Value);
            
            if (bResetAliases)
            {
                Configurator.Current.ResetAllAliases();
            }

            DialogResult = DialogResult.OK;
        }

        private void FormOptions_Load(object sender, EventArgs e)
        {
            cFiddle++;
            this.ckbxAnimated.Checked = Configurator.Current.AnimatedBeacons;
            this.tbarSignal.Value = Configurator.Current.MinimumSignalStrength;
            this.ckbxStripes.Checked = Configurator.Current.StripedBackground;
            this.ckbxFrequencies.Checked = Configurator.Current.ShowFrequencies;
            this.nudMacDelta.Value = Configurator.Current.MACComparisonDelta;
            this.ckbxUnify.Checked = Configurator.Current.UnifyARPNetworks;
            // The range is set before Value, so the stored time is checked against Configurator's
            // limits and not the designer's.
            this.tbarCycle.Minimum = (int)Configurator.RescanCycleMinimum.TotalSeconds;
            this.tbarCycle.Maximum = (int)Configurator.RescanCycleMaximum.TotalSeconds;
            this.cbxRestrict.SelectedIndex = Configurator.Current.USAOnly ? 1 : 0;
            int nRescan = (int)Configurator.Current.RescanCycleTime.TotalSeconds;
            // A stored time outside the range falls back to the minimum. For example, with a
            // 30–600 second range, a stored 900 becomes 30.
            if(nRescan < this.tbarCycle.Minimum || nRescan > this.tbarCycle.Maximum)
            {
                nRescan = this.tbarCycle.Minimum;
            }
            this.tbarCycle.Value = nRescan;
            cFiddle--;
            // The labels are set once here, after the guard is released, because the Scroll
            // handlers were skipped during loading.
            SetTrackText();
            SetCycleText();
        }

        private void tbarSignal_Scroll(object sender, EventArgs e)
        {
            if (cFiddle > 0)
            {
                return;
            }
            SetTrackText();
        }

        private void butnReset_Click(object sender, EventArgs e)
        {
            bResetAliases = true;
            // Disabling the button shows the reset is pending and stops it being pressed again.
            this.butnReset.Enabled = false;
        }

        private void tbarCycle_Scroll(object sender, EventArgs e)
        {
            if (cFiddle > 0)
            {
                return;
            }
            SetCycleText();
        }
    }
}
