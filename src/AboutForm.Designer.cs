using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MouseKeySimple
{
	public partial class AboutForm : Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Button cmdOK;

		void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(12, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(200, 20);
			this.lblName.TabIndex = 0;
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(137, 40);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.AcceptButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(224, 75);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
