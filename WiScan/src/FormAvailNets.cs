/*
 * Dialog listing the wireless networks from Configurator.NetHandler.AvailableNetworks in a
 * drop-down and showing read-only details for the selected one. On Load it fills the list,
 * preselects the entry whose network matches the optional BSSHolder, and fetches the current
 * connection attributes. Selecting an entry copies that network's fields into the text boxes and
 * check boxes. The cFiddle counter keeps the selection handler quiet while the list is being
 * filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NativeWifi;

namespace WiScan
{
    public class FormAvailNets : Form
    {
        #region Attributes

        private IContainer components;
        private Button butnClose;
        private ComboBox cbxNets;
        private Label label1;
        private GroupBox gpbxNet;
        private TextBox tbxSSID;
        private Label label3;
        private TextBox tbxProfile;
        private Label label2;
        private TextBox tbxNotConnectableReason;
        private CheckBox ckbxConnectable;
        private TextBox tbxBSSIDCount;
        private Label label5;
        private TextBox tbxType;
        private Label label4;
        private TextBox tbxSignal;
        private Label label6;
        private TextBox tbxSecurity;
        private CheckBox ckbxSecurity;
        /// <summary>
        /// Non-zero while Load repopulates the combo box; cbxNets_SelectedIndexChanged ignores
        /// events while it is positive.
        /// </summary>
        private int cFiddle;
        /// <summary>
        /// Optional; when null the first network is selected on load.
        /// </summary>
        private BSSHolder Holder { get; set; }
        /// <summary>
        /// Attributes of the current connection, used to add link rates for the connected network;
        /// may be null.
        /// </summary>
        private ConnectionAttributesHolder attrHolder;
        #endregion Attributes

        // Instance stuff
        #region instance methods


        #region Constructor and Dispose, Windows Generated Code

        public FormAvailNets( BSSHolder bssh = null )
        {
            this.Holder = bssh;
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.butnClose = new System.Windows.Forms.Button();
            this.cbxNets = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gpbxNet = new System.Windows.Forms.GroupBox();
            this.tbxSecurity = new System.Windows.Forms.TextBox();
            this.ckbxSecurity = new System.Windows.Forms.CheckBox();
            this.tbxSignal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxNotConnectableReason = new System.Windows.Forms.TextBox();
            this.ckbxConnectable = new System.Windows.Forms.CheckBox();
            this.tbxBSSIDCount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxSSID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxProfile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gpbxNet.SuspendLayout();
            this.SuspendLayout();
            // 
            // butnClose
            // 
            this.butnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butnClose.Location = new System.Drawing.Point( 505, 7 );
            this.butnClose.Name = "butnClose";
            this.butnClose.Size = new System.Drawing.Size( 87, 27 );
            this.butnClose.TabIndex = 0;
            this.butnClose.Text = "Close";
            this.butnClose.UseVisualStyleBackColor = true;
            this.butnClose.Click += new System.EventHandler( this.butnClose_Click );
            // 
            // cbxNets
            // 
            this.cbxNets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxNets.FormattingEnabled = true;
            this.cbxNets.Location = new System.Drawing.Point( 25, 31 );
            this.cbxNets.Name = "cbxNets";
            this.cbxNets.Size = new System.Drawing.Size( 459, 23 );
            this.cbxNets.TabIndex = 1;
            this.cbxNets.SelectedIndexChanged += new System.EventHandler( this.cbxNets_SelectedIndexChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 22, 13 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 163, 15 );
            this.label1.TabIndex = 2;
            this.label1.Text = "Available Wireless Networks:";
            // 
            // gpbxNet
            // 
            this.gpbxNet.Controls.Add( this.tbxSecurity );
            this.gpbxNet.Controls.Add( this.ckbxSecurity );
            this.gpbxNet.Controls.Add( this.tbxSignal );
            this.gpbxNet.Controls.Add( this.label6 );
            this.gpbxNet.Controls.Add( this.tbxNotConnectableReason );
            this.gpbxNet.Controls.Add( this.ckbxConnectable );
            this.gpbxNet.Controls.Add( this.tbxBSSIDCount );
            this.gpbxNet.Controls.Add( this.label5 );
            this.gpbxNet.Controls.Add( this.tbxType );
            this.gpbxNet.Controls.Add( this.label4 );
            this.gpbxNet.Controls.Add( this.tbxSSID );
            this.gpbxNet.Controls.Add( this.label3 );
            this.gpbxNet.Controls.Add( this.tbxProfile );
            this.gpbxNet.Controls.Add( this.label2 );
            this.gpbxNet.Location = new System.Drawing.Point( 25, 60 );
            this.gpbxNet.Name = "gpbxNet";
            this.gpbxNet.Size = new System.Drawing.Size( 459, 268 );
            this.gpbxNet.TabIndex = 3;
            this.gpbxNet.TabStop = false;
            this.gpbxNet.Text = "Details of Selected Network";
            // 
            // tbxSecurity
            // 
            this.tbxSecurity.Location = new System.Drawing.Point( 132, 234 );
            this.tbxSecurity.Name = "tbxSecurity";
            this.tbxSecurity.ReadOnly = true;
            this.tbxSecurity.Size = new System.Drawing.Size( 312, 21 );
            this.tbxSecurity.TabIndex = 13;
            // 
            // ckbxSecurity
            // 
            this.ckbxSecurity.AutoSize = true;
            this.ckbxSecurity.Enabled = false;
            this.ckbxSecurity.Location = new System.Drawing.Point( 39, 234 );
            this.ckbxSecurity.Name = "ckbxSecurity";
            this.ckbxSecurity.Size = new System.Drawing.Size( 79, 19 );
            this.ckbxSecurity.TabIndex = 12;
            this.ckbxSecurity.Text = "Secured?";
            this.ckbxSecurity.UseVisualStyleBackColor = true;
            // 
            // tbxSignal
            // 
            this.tbxSignal.Location = new System.Drawing.Point( 132, 200 );
            this.tbxSignal.Name = "tbxSignal";
            this.tbxSignal.ReadOnly = true;
            this.tbxSignal.Size = new System.Drawing.Size( 312, 21 );
            this.tbxSignal.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 33, 203 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 85, 15 );
            this.label6.TabIndex = 10;
            this.label6.Text = "Signal Quality:";
            // 
            // tbxNotConnectableReason
            // 
            this.tbxNotConnectableReason.Location = new System.Drawing.Point( 132, 165 );
            this.tbxNotConnectableReason.Name = "tbxNotConnectableReason";
            this.tbxNotConnectableReason.ReadOnly = true;
            this.tbxNotConnectableReason.Size = new System.Drawing.Size( 312, 21 );
            this.tbxNotConnectableReason.TabIndex = 9;
            // 
            // ckbxConnectable
            // 
            this.ckbxConnectable.AutoSize = true;
            this.ckbxConnectable.Enabled = false;
            this.ckbxConnectable.Location = new System.Drawing.Point( 19, 167 );
            this.ckbxConnectable.Name = "ckbxConnectable";
            this.ckbxConnectable.Size = new System.Drawing.Size( 102, 19 );
            this.ckbxConnectable.TabIndex = 8;
            this.ckbxConnectable.Text = "Connectable?";
            this.ckbxConnectable.UseVisualStyleBackColor = true;
            this.ckbxConnectable.CheckedChanged += new System.EventHandler( this.ckbxConnectable_CheckedChanged );
            // 
            // tbxBSSIDCount
            // 
            this.tbxBSSIDCount.Location = new System.Drawing.Point( 132, 130 );
            this.tbxBSSIDCount.Name = "tbxBSSIDCount";
            this.tbxBSSIDCount.ReadOnly = true;
            this.tbxBSSIDCount.Size = new System.Drawing.Size( 312, 21 );
            this.tbxBSSIDCount.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 56, 130 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 62, 15 );
            this.label5.TabIndex = 6;
            this.label5.Text = "# BSSIDs:";
            // 
            // tbxType
            // 
            this.tbxType.Location = new System.Drawing.Point( 132, 95 );
            this.tbxType.Name = "tbxType";
            this.tbxType.ReadOnly = true;
            this.tbxType.Size = new System.Drawing.Size( 312, 21 );
            this.tbxType.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 82, 95 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 36, 15 );
            this.label4.TabIndex = 4;
            this.label4.Text = "Type:";
            // 
            // tbxSSID
            // 
            this.tbxSSID.Location = new System.Drawing.Point( 132, 60 );
            this.tbxSSID.Name = "tbxSSID";
            this.tbxSSID.ReadOnly = true;
            this.tbxSSID.Size = new System.Drawing.Size( 312, 21 );
            this.tbxSSID.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 80, 63 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 38, 15 );
            this.label3.TabIndex = 2;
            this.label3.Text = "SSID:";
            // 
            // tbxProfile
            // 
            this.tbxProfile.Location = new System.Drawing.Point( 132, 25 );
            this.tbxProfile.Name = "tbxProfile";
            this.tbxProfile.ReadOnly = true;
            this.tbxProfile.Size = new System.Drawing.Size( 312, 21 );
            this.tbxProfile.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 73, 28 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 45, 15 );
            this.label2.TabIndex = 0;
            this.label2.Text = "Profile:";
            // 
            // FormAvailNets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Beige;
            this.ClientSize = new System.Drawing.Size( 604, 341 );
            this.ControlBox = false;
            this.Controls.Add( this.gpbxNet );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.cbxNets );
            this.Controls.Add( this.butnClose );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
            this.Name = "FormAvailNets";
            this.Text = "Available Wireless Networks on Current Adapter";
            this.Load += new System.EventHandler( this.FormAvailNets_Load );
            this.gpbxNet.ResumeLayout( false );
            this.gpbxNet.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion Constructor and Dispose, Windows Generated Code

        #region Form Events

        private void FormAvailNets_Load( object sender, EventArgs e )
        {
            this.cFiddle++;
            // Fetched before the list is filled, so it is ready when the selection set at the end
            // triggers RefreshNetwork.
            this.attrHolder = Configurator.NetHandler.GetConnectionAttributesHolder();
            this.cbxNets.Items.Clear();
            List<AvailableNetworkHolder> availNets = Configurator.NetHandler.AvailableNetworks;
            int iSelect = 0;
            foreach( var avnet in availNets )
            {
                // Records the index the matching entry will get, before it is added; if none
                // matches, index 0 is kept.
                if ( this.Holder != null && this.Holder.Network == avnet )
                    iSelect = this.cbxNets.Items.Count;
                this.cbxNets.Items.Add( avnet );
            }
            // Dropped back to zero before the selection is set, so that one change runs
            // RefreshNetwork.
            this.cFiddle--;
            // An empty list leaves nothing selected and the detail fields unchanged.
            if ( this.cbxNets.Items.Count > 0 )
            {
                this.cbxNets.SelectedIndex = iSelect;
            }
        }

        /// <summary>
        /// Reads the selected entry and copies its network fields into the read-only controls.
        /// </summary>
        private void RefreshNetwork()
        {
            AvailableNetworkHolder avnet = this.cbxNets.SelectedItem as AvailableNetworkHolder;
            this.tbxProfile.Text = avnet.Network.profileName;
            this.tbxSSID.Text = avnet.Network.dot11Ssid.ToString();
            this.tbxType.Text = avnet.Network.dot11BssType.ToString();
            // Both check boxes are disabled and only display values from the network.
            this.ckbxConnectable.Checked = avnet.Network.networkConnectable;
            this.tbxNotConnectableReason.Text = this.formatConnectableInformation( avnet );
            this.tbxBSSIDCount.Text = avnet.Network.numberOfBssids.ToString();
            this.tbxSignal.Text = avnet.Network.wlanSignalQuality.ToString();
            this.ckbxSecurity.Checked = avnet.Network.securityEnabled;
            this.tbxSecurity.Text = string.Format( "Algorithm '{0}', Cipher '{1}'", 
                avnet.Network.dot11DefaultAuthAlgorithm.ToString(),
                avnet.Network.dot11DefaultCipherAlgorithm.ToString() );
        }

        /// <summary>
        /// Starts with the not-connectable reason and, when the network's SSID equals the current
        /// association's SSID, appends receive and transmit rates.
        /// </summary>
        private string formatConnectableInformation( AvailableNetworkHolder avnet )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append( avnet.Network.wlanNotConnectableReason.ToString() );
            if ( this.attrHolder != null && avnet.Network.dot11Ssid == this.attrHolder.Attributes.wlanAssociationAttributes.dot11Ssid )
            {
                // it is the one we are connected to already
                uint rcv = this.attrHolder.Attributes.wlanAssociationAttributes.rxRate;
                uint trn = this.attrHolder.Attributes.wlanAssociationAttributes.txRate;
                // Integer division by 1000, e.g. a rate of 54000 is shown as 54.
                sb.AppendFormat( ", Receive = {0}mHz, Transmit = {1}mHz", rcv/1000, trn/1000 );
            }
            return sb.ToString();
        }
        #endregion Form Events

        #region Control Events

        private void cbxNets_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( this.cFiddle > 0 )
                return;
            this.RefreshNetwork();
        }

        private void butnClose_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void ckbxConnectable_CheckedChanged( object sender, EventArgs e )
        {
        }

        #endregion

        #endregion instance methods



    }
}
