namespace WiScan
{
    partial class FormWiScan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tstrMain = new System.Windows.Forms.ToolStrip();
            this.tslblAdapter = new System.Windows.Forms.ToolStripLabel();
            this.tscbxAdapters = new System.Windows.Forms.ToolStripComboBox();
            this.tsbutnRescan = new System.Windows.Forms.ToolStripButton();
            this.tsbutnNetworks = new System.Windows.Forms.ToolStripButton();
            this.tsbutnArp = new System.Windows.Forms.ToolStripButton();
            this.tsbutnOptions = new System.Windows.Forms.ToolStripButton();
            this.tsbutnAbout = new System.Windows.Forms.ToolStripButton();
            this.pnlBss = new System.Windows.Forms.Panel();
            this.ststrMain = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrRescan = new System.Windows.Forms.Timer(this.components);
            this.tstrMain.SuspendLayout();
            this.ststrMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tstrMain
            // 
            this.tstrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblAdapter,
            this.tscbxAdapters,
            this.tsbutnRescan,
            this.tsbutnNetworks,
            this.tsbutnArp,
            this.tsbutnOptions,
            this.tsbutnAbout});
            this.tstrMain.Location = new System.Drawing.Point(0, 0);
            this.tstrMain.Name = "tstrMain";
            this.tstrMain.Size = new System.Drawing.Size(700, 25);
            this.tstrMain.TabIndex = 0;
            // 
            // tslblAdapter
            // 
            this.tslblAdapter.Name = "tslblAdapter";
            this.tslblAdapter.Text = "Adapter:";
            // 
            // tscbxAdapters
            // 
            this.tscbxAdapters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbxAdapters.Name = "tscbxAdapters";
            this.tscbxAdapters.Size = new System.Drawing.Size(240, 25);
            this.tscbxAdapters.ToolTipText = "Wi-Fi adapter to scan with";
            this.tscbxAdapters.SelectedIndexChanged += new System.EventHandler(this.tscbxAdapters_SelectedIndexChanged);
            // 
            // tsbutnRescan
            // 
            this.tsbutnRescan.Name = "tsbutnRescan";
            this.tsbutnRescan.Text = "Rescan";
            this.tsbutnRescan.Click += new System.EventHandler(this.tsbutnRescan_Click);
            // 
            // tsbutnNetworks
            // 
            this.tsbutnNetworks.Name = "tsbutnNetworks";
            this.tsbutnNetworks.Text = "Networks";
            this.tsbutnNetworks.ToolTipText = "Available networks on the adapter";
            this.tsbutnNetworks.Click += new System.EventHandler(this.tsbutnNetworks_Click);
            // 
            // tsbutnArp
            // 
            this.tsbutnArp.Name = "tsbutnArp";
            this.tsbutnArp.Text = "ARP Table";
            this.tsbutnArp.Click += new System.EventHandler(this.tsbutnArp_Click);
            // 
            // tsbutnOptions
            // 
            this.tsbutnOptions.Name = "tsbutnOptions";
            this.tsbutnOptions.Text = "Options";
            this.tsbutnOptions.Click += new System.EventHandler(this.tsbutnOptions_Click);
            // 
            // tsbutnAbout
            // 
            this.tsbutnAbout.Name = "tsbutnAbout";
            this.tsbutnAbout.Text = "About";
            this.tsbutnAbout.Click += new System.EventHandler(this.tsbutnAbout_Click);
            // 
            // pnlBss
            // 
            this.pnlBss.AutoScroll = true;
            this.pnlBss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBss.Location = new System.Drawing.Point(0, 25);
            this.pnlBss.Name = "pnlBss";
            this.pnlBss.Size = new System.Drawing.Size(700, 453);
            this.pnlBss.TabIndex = 1;
            // 
            // ststrMain
            // 
            this.ststrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
            this.ststrMain.Location = new System.Drawing.Point(0, 478);
            this.ststrMain.Name = "ststrMain";
            this.ststrMain.Size = new System.Drawing.Size(700, 22);
            this.ststrMain.TabIndex = 2;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Spring = true;
            this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tmrRescan
            // 
            this.tmrRescan.Tick += new System.EventHandler(this.tmrRescan_Tick);
            // 
            // FormWiScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Controls.Add(this.pnlBss);
            this.Controls.Add(this.ststrMain);
            this.Controls.Add(this.tstrMain);
            this.Name = "FormWiScan";
            this.Text = "WiScan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWiScan_FormClosing);
            this.Load += new System.EventHandler(this.FormWiScan_Load);
            this.tstrMain.ResumeLayout(false);
            this.tstrMain.PerformLayout();
            this.ststrMain.ResumeLayout(false);
            this.ststrMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tstrMain;
        private System.Windows.Forms.ToolStripLabel tslblAdapter;
        private System.Windows.Forms.ToolStripComboBox tscbxAdapters;
        private System.Windows.Forms.ToolStripButton tsbutnRescan;
        private System.Windows.Forms.ToolStripButton tsbutnNetworks;
        private System.Windows.Forms.ToolStripButton tsbutnArp;
        private System.Windows.Forms.ToolStripButton tsbutnOptions;
        private System.Windows.Forms.ToolStripButton tsbutnAbout;
        private System.Windows.Forms.Panel pnlBss;
        private System.Windows.Forms.StatusStrip ststrMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.Timer tmrRescan;
    }
}
