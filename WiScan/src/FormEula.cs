/*
 * Shows the license agreement as RTF from an embedded resource and opens any link the user clicks.
 * The dialog's OK or Cancel result comes from the DialogResult values set on its buttons, not from
 * the click handlers.
 */
using System;
using System.Windows.Forms;
using ZenraTra.Config;
using System.Diagnostics;

namespace WiScan
{
    /// <summary>
    /// End User Licence Agreement
    /// </summary>
    public partial class FormEula : Form
    {
        #region CTOR
        public FormEula()
        {
            InitializeComponent();
        }
        #endregion

        #region HELPERS
        private void LoadEulaText()
        {
            string sEula = UtilitySerializer.GetResourceString("eula.rtf");
            rchtbxEula.Rtf = sEula;
            // The link handler is attached after the text is set; this method runs once, from
            // Load.
            rchtbxEula.LinkClicked += new LinkClickedEventHandler(rchtbxEula_LinkClicked);
        }
        #endregion

        #region EVENTS

        #region INTERNAL
        private void rchtbxEula_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            string sLink = e.LinkText;
            // Hands the link text to Process.Start, which opens it with the shell's default
            // handler.
            Process.Start(sLink);
        }

        private void FormEula_Load(object sender, EventArgs e)
        {
            LoadEulaText();
        }

        private void butnAccept_Click(object sender, EventArgs e)
        {
        }

        private void butnCancel_Click(object sender, EventArgs e)
        {
        }


        #endregion
        #endregion
    }
}
