namespace WiScan
{
    partial class UCBss
    {
        #region COMPONENTS
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region IDisposable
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
        #endregion

        #region METHODS
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBss));
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblBotm = new System.Windows.Forms.Label();
            this.pbxStrength = new System.Windows.Forms.PictureBox();
            this.butnInfo = new System.Windows.Forms.Button();
            this.pbxLock = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxStrength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLock)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDesc
            // 
            this.lblDesc.BackColor = System.Drawing.Color.DarkSlateGray;
            this.lblDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDesc.Font = new System.Drawing.Font("Lucida Sans", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesc.ForeColor = System.Drawing.Color.Yellow;
            this.lblDesc.Location = new System.Drawing.Point(0, 0);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(476, 23);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDesc.DoubleClick += new System.EventHandler(this.lblDesc_DoubleClick);
            // 
            // lblBotm
            // 
            this.lblBotm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBotm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBotm.Font = new System.Drawing.Font("Lucida Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBotm.Location = new System.Drawing.Point(0, 55);
            this.lblBotm.Name = "lblBotm";
            this.lblBotm.Size = new System.Drawing.Size(407, 23);
            this.lblBotm.TabIndex = 1;
            this.lblBotm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBotm.DoubleClick += new System.EventHandler(this.lblBotm_DoubleClick);
            // 
            // pbxStrength
            // 
            this.pbxStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxStrength.InitialImage = null;
            this.pbxStrength.Location = new System.Drawing.Point(0, 30);
            this.pbxStrength.Name = "pbxStrength";
            this.pbxStrength.Size = new System.Drawing.Size(476, 20);
            this.pbxStrength.TabIndex = 2;
            this.pbxStrength.TabStop = false;
            this.pbxStrength.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxStrength_Paint);
            this.pbxStrength.DoubleClick += new System.EventHandler(this.pbxStrength_DoubleClick);
            // 
            // butnInfo
            // 
            this.butnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butnInfo.Image = ((System.Drawing.Image)(resources.GetObject("butnInfo.Image")));
            this.butnInfo.Location = new System.Drawing.Point(449, 54);
            this.butnInfo.Name = "butnInfo";
            this.butnInfo.Size = new System.Drawing.Size(24, 24);
            this.butnInfo.TabIndex = 3;
            this.butnInfo.UseVisualStyleBackColor = true;
            this.butnInfo.Click += new System.EventHandler(this.butnInfo_Click);
            // 
            // pbxLock
            // 
            this.pbxLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxLock.Image = ((System.Drawing.Image)(resources.GetObject("pbxLock.Image")));
            this.pbxLock.Location = new System.Drawing.Point(419, 54);
            this.pbxLock.Name = "pbxLock";
            this.pbxLock.Size = new System.Drawing.Size(24, 24);
            this.pbxLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxLock.TabIndex = 4;
            this.pbxLock.TabStop = false;
            this.pbxLock.Click += new System.EventHandler(this.pbxLock_Click);
            // 
            // UCBss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.pbxLock);
            this.Controls.Add(this.butnInfo);
            this.Controls.Add(this.pbxStrength);
            this.Controls.Add(this.lblBotm);
            this.Controls.Add(this.lblDesc);
            this.Name = "UCBss";
            this.Size = new System.Drawing.Size(476, 78);
            this.Load += new System.EventHandler(this.UCBss_Load);
            this.DoubleClick += new System.EventHandler(this.UCBss_DoubleClick);
            this.Resize += new System.EventHandler(this.UCBss_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbxStrength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLock)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        #region DATA
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblBotm;
        private System.Windows.Forms.PictureBox pbxStrength;
        private System.Windows.Forms.Button butnInfo;
        private System.Windows.Forms.PictureBox pbxLock;
        #endregion
    }
}
