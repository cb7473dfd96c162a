/*
 * Modal dialog holding one text box preloaded with the given alias. Enter or OK closes it with OK,
 * Escape or Cancel closes it with Cancel, and Alias reads what the box holds.
 */
using System;
using System.Windows.Forms;

namespace WiScan
{
    /// <summary>
    /// Dialog to edit the alias of a BSS. An empty alias clears it.
    /// </summary>
    public class FormNamer : Form
    {
        private TextBox tbxAlias;
        private Label label1;
        private Button butnOK;
        private Button butnCancel;

        public FormNamer(string sAlias)
        {
            InitializeComponent();
            this.tbxAlias.Text = sAlias;
        }

        public string Alias
        {
            get { return this.tbxAlias.Text; }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbxAlias = new System.Windows.Forms.TextBox();
            this.butnOK = new System.Windows.Forms.Button();
            this.butnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Alias:";
            // 
            // tbxAlias
            // 
            this.tbxAlias.Location = new System.Drawing.Point(60, 12);
            this.tbxAlias.Name = "tbxAlias";
            this.tbxAlias.Size = new System.Drawing.Size(220, 21);
            this.tbxAlias.TabIndex = 0;
            // 
            // butnOK
            // 
            this.butnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butnOK.Location = new System.Drawing.Point(124, 45);
            this.butnOK.Name = "butnOK";
            this.butnOK.Size = new System.Drawing.Size(75, 25);
            this.butnOK.TabIndex = 1;
            this.butnOK.Text = "OK";
            // 
            // butnCancel
            // 
            this.butnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butnCancel.Location = new System.Drawing.Point(205, 45);
            this.butnCancel.Name = "butnCancel";
            this.butnCancel.Size = new System.Drawing.Size(75, 25);
            this.butnCancel.TabIndex = 2;
            this.butnCancel.Text = "Cancel";
            // 
            // FormNamer
            // 
            this.AcceptButton = this.butnOK;
            this.CancelButton = this.butnCancel;
            this.ClientSize = new System.Drawing.Size(292, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxAlias);
            this.Controls.Add(this.butnOK);
            this.Controls.Add(this.butnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNamer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alias";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
