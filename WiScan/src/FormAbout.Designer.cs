namespace WiScan
{
	partial class FormAbout
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
			this.butnOK = new System.Windows.Forms.Button();
			this.rtbxAbout = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbxVers = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lbxAsm = new System.Windows.Forms.ListBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// butnOK
			// 
			this.butnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butnOK.Location = new System.Drawing.Point(520, 12);
			this.butnOK.Name = "butnOK";
			this.butnOK.Size = new System.Drawing.Size(63, 25);
			this.butnOK.TabIndex = 0;
			this.butnOK.Text = "OK";
			this.butnOK.UseVisualStyleBackColor = true;
			this.butnOK.Click += new System.EventHandler(this.butnOK_Click);
			// 
			// rtbxAbout
			// 
			this.rtbxAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rtbxAbout.BackColor = System.Drawing.Color.LemonChiffon;
			this.rtbxAbout.Location = new System.Drawing.Point(17, 12);
			this.rtbxAbout.Name = "rtbxAbout";
			this.rtbxAbout.ReadOnly = true;
			this.rtbxAbout.Size = new System.Drawing.Size(497, 217);
			this.rtbxAbout.TabIndex = 1;
			this.rtbxAbout.Text = "";
			this.rtbxAbout.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbxAbout_LinkClicked);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 233);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 14);
			this.label1.TabIndex = 2;
			this.label1.Text = "Version:";
			// 
			// tbxVers
			// 
			this.tbxVers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxVers.BackColor = System.Drawing.Color.PaleTurquoise;
			this.tbxVers.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbxVers.Location = new System.Drawing.Point(17, 250);
			this.tbxVers.Name = "tbxVers";
			this.tbxVers.ReadOnly = true;
			this.tbxVers.Size = new System.Drawing.Size(566, 22);
			this.tbxVers.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 275);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(111, 14);
			this.label2.TabIndex = 4;
			this.label2.Text = "Loaded assemblies:";
			// 
			// lbxAsm
			// 
			this.lbxAsm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbxAsm.BackColor = System.Drawing.Color.Lavender;
			this.lbxAsm.FormattingEnabled = true;
			this.lbxAsm.ItemHeight = 14;
			this.lbxAsm.Location = new System.Drawing.Point(14, 292);
			this.lbxAsm.Name = "lbxAsm";
			this.lbxAsm.Size = new System.Drawing.Size(570, 116);
			this.lbxAsm.TabIndex = 5;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(520, 55);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// FormAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(596, 416);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lbxAsm);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbxVers);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rtbxAbout);
			this.Controls.Add(this.butnOK);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormAbout";
			this.Text = "About WiScan";
			this.Load += new System.EventHandler(this.FormAbout_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button butnOK;
		private System.Windows.Forms.RichTextBox rtbxAbout;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbxVers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbxAsm;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
