namespace WiScan
{
    partial class FormArp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArp));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lvwArp = new System.Windows.Forms.ListView();
            this.colhdrAdapter = new System.Windows.Forms.ColumnHeader();
            this.colhdrMac = new System.Windows.Forms.ColumnHeader();
            this.colhdrIP = new System.Windows.Forms.ColumnHeader();
            this.colhdrStatus = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tstbxFind = new System.Windows.Forms.ToolStripTextBox();
            this.tsbutnFind = new System.Windows.Forms.ToolStripButton();
            this.pnlMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlMain.Controls.Add(this.lvwArp);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 31);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(564, 537);
            this.pnlMain.TabIndex = 0;
            // 
            // lvwArp
            // 
            this.lvwArp.BackColor = System.Drawing.Color.PaleTurquoise;
            this.lvwArp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwArp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colhdrAdapter,
            this.colhdrMac,
            this.colhdrIP,
            this.colhdrStatus});
            this.lvwArp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwArp.FullRowSelect = true;
            this.lvwArp.GridLines = true;
            this.lvwArp.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwArp.HideSelection = false;
            this.lvwArp.Location = new System.Drawing.Point(0, 0);
            this.lvwArp.Margin = new System.Windows.Forms.Padding(4);
            this.lvwArp.MultiSelect = false;
            this.lvwArp.Name = "lvwArp";
            this.lvwArp.Size = new System.Drawing.Size(564, 537);
            this.lvwArp.TabIndex = 0;
            this.lvwArp.UseCompatibleStateImageBehavior = false;
            this.lvwArp.View = System.Windows.Forms.View.Details;
            this.lvwArp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwArp_MouseUp);
            // 
            // colhdrAdapter
            // 
            this.colhdrAdapter.Text = "Adapter IP";
            this.colhdrAdapter.Width = 130;
            // 
            // colhdrMac
            // 
            this.colhdrMac.Text = "MAC Address";
            this.colhdrMac.Width = 160;
            // 
            // colhdrIP
            // 
            this.colhdrIP.Text = "IP Address";
            this.colhdrIP.Width = 150;
            // 
            // colhdrStatus
            // 
            this.colhdrStatus.Text = "Status";
            this.colhdrStatus.Width = 87;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tstbxFind,
            this.tsbutnFind});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(564, 31);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(58, 28);
            this.toolStripLabel1.Text = "Find Text:";
            // 
            // tstbxFind
            // 
            this.tstbxFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbxFind.Name = "tstbxFind";
            this.tstbxFind.Size = new System.Drawing.Size(200, 31);
            this.tstbxFind.ToolTipText = "Enter search text";
            this.tstbxFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbxFind_KeyPress);
            // 
            // tsbutnFind
            // 
            this.tsbutnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbutnFind.Image = ((System.Drawing.Image)(resources.GetObject("tsbutnFind.Image")));
            this.tsbutnFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbutnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbutnFind.Name = "tsbutnFind";
            this.tsbutnFind.Size = new System.Drawing.Size(28, 28);
            this.tsbutnFind.Text = "Search";
            this.tsbutnFind.ToolTipText = "Search for text in table";
            this.tsbutnFind.Click += new System.EventHandler(this.tsbutnFind_Click);
            // 
            // FormArp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 568);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormArp";
            this.Text = "Current ARP Entries";
            this.Load += new System.EventHandler(this.FormArp_Load);
            this.pnlMain.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ListView lvwArp;
        private System.Windows.Forms.ColumnHeader colhdrAdapter;
        private System.Windows.Forms.ColumnHeader colhdrMac;
        private System.Windows.Forms.ColumnHeader colhdrIP;
        private System.Windows.Forms.ColumnHeader colhdrStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstbxFind;
        private System.Windows.Forms.ToolStripButton tsbutnFind;
        private System.Windows.Forms.ContextMenu ctxmnu;
        private System.Windows.Forms.MenuItem mnuiCopy;
        private LVRowCol rcFindLast;
        private string sFindText;

    }
}
