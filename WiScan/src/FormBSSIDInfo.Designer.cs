namespace WiScan
{
    partial class FormBSSIDInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxBSSID;
        private System.Windows.Forms.TextBox tbxSSID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxChannel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxQuality;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxPhysID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbxAlias;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button butnCancel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbxSecurity;
        private System.Windows.Forms.Button butnNets;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbxNotes;
        private System.Windows.Forms.CheckBox ckbxConnected;
        private System.Windows.Forms.TextBox tbxIPAddress;
        private System.Windows.Forms.Label label6;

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
            this.butnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxBSSID = new System.Windows.Forms.TextBox();
            this.tbxSSID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxChannel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxQuality = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxPhysID = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxIPAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxAlias = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.butnCancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tbxSecurity = new System.Windows.Forms.TextBox();
            this.butnNets = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.tbxNotes = new System.Windows.Forms.TextBox();
            this.ckbxConnected = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // butnClose
            // 
            this.butnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butnClose.Location = new System.Drawing.Point(542, 9);
            this.butnClose.Name = "butnClose";
            this.butnClose.Size = new System.Drawing.Size(75, 23);
            this.butnClose.TabIndex = 0;
            this.butnClose.Text = "Close";
            this.butnClose.UseVisualStyleBackColor = true;
            this.butnClose.Click += new System.EventHandler(this.butnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(89, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "BSSID:";
            // 
            // tbxBSSID
            // 
            this.tbxBSSID.Location = new System.Drawing.Point(141, 12);
            this.tbxBSSID.Name = "tbxBSSID";
            this.tbxBSSID.ReadOnly = true;
            this.tbxBSSID.Size = new System.Drawing.Size(377, 21);
            this.tbxBSSID.TabIndex = 2;
            // 
            // tbxSSID
            // 
            this.tbxSSID.Location = new System.Drawing.Point(141, 42);
            this.tbxSSID.Name = "tbxSSID";
            this.tbxSSID.ReadOnly = true;
            this.tbxSSID.Size = new System.Drawing.Size(377, 21);
            this.tbxSSID.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Network Name (SSID):";
            // 
            // tbxChannel
            // 
            this.tbxChannel.Location = new System.Drawing.Point(141, 103);
            this.tbxChannel.Name = "tbxChannel";
            this.tbxChannel.ReadOnly = true;
            this.tbxChannel.Size = new System.Drawing.Size(111, 21);
            this.tbxChannel.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(79, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Channel:";
            // 
            // tbxQuality
            // 
            this.tbxQuality.Location = new System.Drawing.Point(366, 103);
            this.tbxQuality.Name = "tbxQuality";
            this.tbxQuality.ReadOnly = true;
            this.tbxQuality.Size = new System.Drawing.Size(152, 21);
            this.tbxQuality.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(284, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Link Quality:";
            // 
            // tbxPhysID
            // 
            this.tbxPhysID.Location = new System.Drawing.Point(142, 133);
            this.tbxPhysID.Name = "tbxPhysID";
            this.tbxPhysID.ReadOnly = true;
            this.tbxPhysID.Size = new System.Drawing.Size(111, 21);
            this.tbxPhysID.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(65, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Physical ID:";
            // 
            // tbxIPAddress
            // 
            this.tbxIPAddress.Location = new System.Drawing.Point(366, 133);
            this.tbxIPAddress.Name = "tbxIPAddress";
            this.tbxIPAddress.ReadOnly = true;
            this.tbxIPAddress.Size = new System.Drawing.Size(152, 21);
            this.tbxIPAddress.TabIndex = 12;
            this.tbxIPAddress.TextChanged += new System.EventHandler(this.tbxIPAddress_TextChanged);
            this.tbxIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.tbxIPAddress_Validating);
            this.tbxIPAddress.Validated += new System.EventHandler(this.tbxIPAddress_Validated);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(289, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "IP Address:";
            // 
            // tbxAlias
            // 
            this.tbxAlias.Location = new System.Drawing.Point(142, 74);
            this.tbxAlias.Name = "tbxAlias";
            this.tbxAlias.ReadOnly = true;
            this.tbxAlias.Size = new System.Drawing.Size(226, 21);
            this.tbxAlias.TabIndex = 14;
            this.tbxAlias.TextChanged += new System.EventHandler(this.tbxAlias_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(99, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "Alias:";
            // 
            // butnCancel
            // 
            this.butnCancel.Location = new System.Drawing.Point(542, 42);
            this.butnCancel.Name = "butnCancel";
            this.butnCancel.Size = new System.Drawing.Size(75, 23);
            this.butnCancel.TabIndex = 15;
            this.butnCancel.Text = "Cancel";
            this.butnCancel.UseVisualStyleBackColor = true;
            this.butnCancel.Click += new System.EventHandler(this.butnCancel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(82, 167);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 15);
            this.label8.TabIndex = 16;
            this.label8.Text = "Security:";
            // 
            // tbxSecurity
            // 
            this.tbxSecurity.Location = new System.Drawing.Point(142, 164);
            this.tbxSecurity.Name = "tbxSecurity";
            this.tbxSecurity.ReadOnly = true;
            this.tbxSecurity.Size = new System.Drawing.Size(377, 21);
            this.tbxSecurity.TabIndex = 17;
            // 
            // butnNets
            // 
            this.butnNets.Location = new System.Drawing.Point(542, 71);
            this.butnNets.Name = "butnNets";
            this.butnNets.Size = new System.Drawing.Size(75, 23);
            this.butnNets.TabIndex = 18;
            this.butnNets.Text = "Networks";
            this.butnNets.UseVisualStyleBackColor = true;
            this.butnNets.Click += new System.EventHandler(this.butnNets_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(93, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 15);
            this.label9.TabIndex = 19;
            this.label9.Text = "Notes:";
            // 
            // tbxNotes
            // 
            this.tbxNotes.Location = new System.Drawing.Point(141, 204);
            this.tbxNotes.Multiline = true;
            this.tbxNotes.Name = "tbxNotes";
            this.tbxNotes.ReadOnly = true;
            this.tbxNotes.Size = new System.Drawing.Size(377, 71);
            this.tbxNotes.TabIndex = 20;
            this.tbxNotes.TextChanged += new System.EventHandler(this.tbxNotes_TextChanged);
            // 
            // ckbxConnected
            // 
            this.ckbxConnected.AutoSize = true;
            this.ckbxConnected.Location = new System.Drawing.Point(375, 74);
            this.ckbxConnected.Name = "ckbxConnected";
            this.ckbxConnected.Size = new System.Drawing.Size(92, 19);
            this.ckbxConnected.TabIndex = 21;
            this.ckbxConnected.Text = "Connected?";
            this.ckbxConnected.UseVisualStyleBackColor = true;
            // 
            // FormBSSIDInfo
            // 
            this.AcceptButton = this.butnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(629, 287);
            this.ControlBox = false;
            this.Controls.Add(this.ckbxConnected);
            this.Controls.Add(this.tbxNotes);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.butnNets);
            this.Controls.Add(this.tbxSecurity);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.butnCancel);
            this.Controls.Add(this.tbxAlias);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbxIPAddress);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbxPhysID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbxQuality);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbxChannel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbxSSID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxBSSID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butnClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormBSSIDInfo";
            this.Text = "BSSID Information";
            this.Activated += new System.EventHandler(this.FormBSSIDInfo_Activated);
            this.Load += new System.EventHandler(this.FormBSSIDInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
