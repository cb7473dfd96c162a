namespace WiScan
{
    partial class FormOptions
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
            this.butnOK = new System.Windows.Forms.Button();
            this.butnCancel = new System.Windows.Forms.Button();
            this.tbarSignal = new System.Windows.Forms.TrackBar();
            this.lblTrack = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.butnReset = new System.Windows.Forms.Button();
            this.tbarCycle = new System.Windows.Forms.TrackBar();
            this.lblCycle = new System.Windows.Forms.Label();
            this.ckbxAnimated = new System.Windows.Forms.CheckBox();
            this.ckbxStripes = new System.Windows.Forms.CheckBox();
            this.ckbxFrequencies = new System.Windows.Forms.CheckBox();
            this.gpbxChannels = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxRestrict = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckbxUnify = new System.Windows.Forms.CheckBox();
            this.gpbxIP = new System.Windows.Forms.GroupBox();
            this.nudMacDelta = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbarSignal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarCycle)).BeginInit();
            this.gpbxChannels.SuspendLayout();
            this.gpbxIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMacDelta)).BeginInit();
            this.SuspendLayout();
            // 
            // butnOK
            // 
            this.butnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butnOK.Location = new System.Drawing.Point(380, 5);
            this.butnOK.Name = "butnOK";
            this.butnOK.Size = new System.Drawing.Size(74, 27);
            this.butnOK.TabIndex = 0;
            this.butnOK.Text = "OK";
            this.butnOK.UseVisualStyleBackColor = true;
            this.butnOK.Click += new System.EventHandler(this.butnOK_Click);
            // 
            // butnCancel
            // 
            this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butnCancel.Location = new System.Drawing.Point(380, 38);
            this.butnCancel.Name = "butnCancel";
            this.butnCancel.Size = new System.Drawing.Size(74, 27);
            this.butnCancel.TabIndex = 1;
            this.butnCancel.Text = "Cancel";
            this.butnCancel.UseVisualStyleBackColor = true;
            // 
            // tbarSignal
            // 
            this.tbarSignal.BackColor = System.Drawing.Color.Beige;
            this.tbarSignal.Location = new System.Drawing.Point(6, 29);
            this.tbarSignal.Margin = new System.Windows.Forms.Padding(0);
            this.tbarSignal.Maximum = 100;
            this.tbarSignal.Name = "tbarSignal";
            this.tbarSignal.Size = new System.Drawing.Size(338, 45);
            this.tbarSignal.TabIndex = 2;
            this.tbarSignal.TickFrequency = 5;
            this.tbarSignal.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.toolTip1.SetToolTip(this.tbarSignal, "Set the minimum frequency level to report a beacon");
            this.tbarSignal.Scroll += new System.EventHandler(this.tbarSignal_Scroll);
            // 
            // lblTrack
            // 
            this.lblTrack.AutoSize = true;
            this.lblTrack.Location = new System.Drawing.Point(54, 8);
            this.lblTrack.Name = "lblTrack";
            this.lblTrack.Size = new System.Drawing.Size(238, 15);
            this.lblTrack.TabIndex = 3;
            this.lblTrack.Text = "Minimum beacon signal strength to report:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "0%";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(305, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "100%";
            // 
            // butnReset
            // 
            this.butnReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butnReset.Location = new System.Drawing.Point(344, 71);
            this.butnReset.Name = "butnReset";
            this.butnReset.Size = new System.Drawing.Size(110, 26);
            this.butnReset.TabIndex = 6;
            this.butnReset.Text = "Reset All Aliases";
            this.toolTip1.SetToolTip(this.butnReset, "Discard all aliases for beacons");
            this.butnReset.UseVisualStyleBackColor = true;
            this.butnReset.Click += new System.EventHandler(this.butnReset_Click);
            // 
            // tbarCycle
            // 
            this.tbarCycle.BackColor = System.Drawing.Color.Beige;
            this.tbarCycle.Location = new System.Drawing.Point(6, 91);
            this.tbarCycle.Margin = new System.Windows.Forms.Padding(0);
            this.tbarCycle.Maximum = 600;
            this.tbarCycle.Minimum = 30;
            this.tbarCycle.Name = "tbarCycle";
            this.tbarCycle.Size = new System.Drawing.Size(204, 45);
            this.tbarCycle.TabIndex = 7;
            this.tbarCycle.TickFrequency = 10;
            this.tbarCycle.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.toolTip1.SetToolTip(this.tbarCycle, "Set the interval between automatic rescans");
            this.tbarCycle.Value = 30;
            this.tbarCycle.Scroll += new System.EventHandler(this.tbarCycle_Scroll);
            // 
            // lblCycle
            // 
            this.lblCycle.AutoSize = true;
            this.lblCycle.Location = new System.Drawing.Point(19, 76);
            this.lblCycle.Name = "lblCycle";
            this.lblCycle.Size = new System.Drawing.Size(94, 15);
            this.lblCycle.TabIndex = 8;
            this.lblCycle.Text = "Rescan interval:";
            // 
            // ckbxAnimated
            // 
            this.ckbxAnimated.AutoSize = true;
            this.ckbxAnimated.Location = new System.Drawing.Point(20, 20);
            this.ckbxAnimated.Name = "ckbxAnimated";
            this.ckbxAnimated.Size = new System.Drawing.Size(109, 17);
            this.ckbxAnimated.TabIndex = 9;
            this.ckbxAnimated.Text = "Animate Beacons";
            this.toolTip1.SetToolTip(this.ckbxAnimated, "Use animated icons for beacons");
            this.ckbxAnimated.UseVisualStyleBackColor = true;
            // 
            // ckbxStripes
            // 
            this.ckbxStripes.AutoSize = true;
            this.ckbxStripes.Location = new System.Drawing.Point(19, 45);
            this.ckbxStripes.Name = "ckbxStripes";
            this.ckbxStripes.Size = new System.Drawing.Size(120, 17);
            this.ckbxStripes.TabIndex = 10;
            this.ckbxStripes.Text = "Striped Background";
            this.toolTip1.SetToolTip(this.ckbxStripes, "Show channels bands as stripes");
            this.ckbxStripes.UseVisualStyleBackColor = true;
            // 
            // ckbxFrequencies
            // 
            this.ckbxFrequencies.AutoSize = true;
            this.ckbxFrequencies.Location = new System.Drawing.Point(19, 70);
            this.ckbxFrequencies.Name = "ckbxFrequencies";
            this.ckbxFrequencies.Size = new System.Drawing.Size(114, 17);
            this.ckbxFrequencies.TabIndex = 11;
            this.ckbxFrequencies.Text = "Show Frequencies";
            this.toolTip1.SetToolTip(this.ckbxFrequencies, "Show frequencies in chart bands");
            this.ckbxFrequencies.UseVisualStyleBackColor = true;
            // 
            // gpbxChannels
            // 
            this.gpbxChannels.Controls.Add(this.ckbxStripes);
            this.gpbxChannels.Controls.Add(this.ckbxFrequencies);
            this.gpbxChannels.Controls.Add(this.ckbxAnimated);
            this.gpbxChannels.Location = new System.Drawing.Point(254, 133);
            this.gpbxChannels.Name = "gpbxChannels";
            this.gpbxChannels.Size = new System.Drawing.Size(200, 100);
            this.gpbxChannels.TabIndex = 12;
            this.gpbxChannels.TabStop = false;
            this.gpbxChannels.Text = "Channels Display";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(214, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Channel Restrictions:";
            // 
            // cbxRestrict
            // 
            this.cbxRestrict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRestrict.FormattingEnabled = true;
            this.cbxRestrict.Items.AddRange(new object[] {
            "None",
            "USA Only"});
            this.cbxRestrict.Location = new System.Drawing.Point(216, 103);
            this.cbxRestrict.Name = "cbxRestrict";
            this.cbxRestrict.Size = new System.Drawing.Size(121, 23);
            this.cbxRestrict.TabIndex = 14;
            this.toolTip1.SetToolTip(this.cbxRestrict, "Restrict display to US channels only");
            // 
            // ckbxUnify
            // 
            this.ckbxUnify.AutoSize = true;
            this.ckbxUnify.Location = new System.Drawing.Point(6, 20);
            this.ckbxUnify.Name = "ckbxUnify";
            this.ckbxUnify.Size = new System.Drawing.Size(188, 19);
            this.ckbxUnify.TabIndex = 15;
            this.ckbxUnify.Text = "Unify Reported ARP Networks";
            this.toolTip1.SetToolTip(this.ckbxUnify, "Treat all adapter networks as common");
            this.ckbxUnify.UseVisualStyleBackColor = true;
            // 
            // gpbxIP
            // 
            this.gpbxIP.Controls.Add(this.label4);
            this.gpbxIP.Controls.Add(this.nudMacDelta);
            this.gpbxIP.Controls.Add(this.ckbxUnify);
            this.gpbxIP.Location = new System.Drawing.Point(14, 133);
            this.gpbxIP.Name = "gpbxIP";
            this.gpbxIP.Size = new System.Drawing.Size(234, 100);
            this.gpbxIP.TabIndex = 16;
            this.gpbxIP.TabStop = false;
            this.gpbxIP.Text = "IP Address Resolution";
            // 
            // nudMacDelta
            // 
            this.nudMacDelta.Location = new System.Drawing.Point(9, 60);
            this.nudMacDelta.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudMacDelta.Name = "nudMacDelta";
            this.nudMacDelta.Size = new System.Drawing.Size(72, 21);
            this.nudMacDelta.TabIndex = 16;
            this.toolTip1.SetToolTip(this.nudMacDelta, "Allowed difference between MAC addresses to consider equal");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(188, 15);
            this.label4.TabIndex = 17;
            this.label4.Text = "Allowed MAC Address Difference:";
            // 
            // FormOptions
            // 
            this.AcceptButton = this.butnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.CancelButton = this.butnCancel;
            this.ClientSize = new System.Drawing.Size(461, 248);
            this.ControlBox = false;
            this.Controls.Add(this.gpbxIP);
            this.Controls.Add(this.cbxRestrict);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gpbxChannels);
            this.Controls.Add(this.lblCycle);
            this.Controls.Add(this.tbarCycle);
            this.Controls.Add(this.butnReset);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTrack);
            this.Controls.Add(this.tbarSignal);
            this.Controls.Add(this.butnCancel);
            this.Controls.Add(this.butnOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormOptions";
            this.Text = "WiScan Options";
            this.Load += new System.EventHandler(this.FormOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbarSignal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbarCycle)).EndInit();
            this.gpbxChannels.ResumeLayout(false);
            this.gpbxChannels.PerformLayout();
            this.gpbxIP.ResumeLayout(false);
            this.gpbxIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMacDelta)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butnOK;
        private System.Windows.Forms.Button butnCancel;
        public System.Windows.Forms.TrackBar tbarSignal;
        private System.Windows.Forms.Label lblTrack;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button butnReset;
        public System.Windows.Forms.TrackBar tbarCycle;
        private System.Windows.Forms.Label lblCycle;
        private System.Windows.Forms.CheckBox ckbxAnimated;
        private System.Windows.Forms.CheckBox ckbxStripes;
        private System.Windows.Forms.CheckBox ckbxFrequencies;
        private System.Windows.Forms.GroupBox gpbxChannels;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxRestrict;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox ckbxUnify;
        private System.Windows.Forms.GroupBox gpbxIP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudMacDelta;
    }
}
