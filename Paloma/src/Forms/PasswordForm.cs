/*
 * Shows a dialog that collects the master password. The OK handler passes both boxes to
 * NewDatabaseWizard.CheckPasswords and hands that result, with the form, to
 * NewDatabaseWizard.AcceptOrRefuse. The caller then reads Password.
 */
using System;
using System.Windows.Forms;

namespace Paloma.Forms
{
	/// <summary>
	/// Asks the master password, typed once, or twice when a new one is chosen.
	/// </summary>
	internal class PasswordForm : Form
	{
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblConfirm;
		private System.Windows.Forms.TextBox txtConfirm;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		internal PasswordForm(string prompt, bool confirm)
		{
			InitializeComponent();
			this.lblPassword.Text = prompt;
			this.lblConfirm.Visible = confirm;
			this.txtConfirm.Visible = confirm;
		}

		internal string Password
		{
			get { return this.txtPassword.Text; }
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// With the confirm box hidden, the password text is passed in both places, so anything
			// left in the hidden box is ignored.
			NewDatabaseWizard.AcceptOrRefuse(this, NewDatabaseWizard.CheckPasswords(this.txtPassword.Text,
				this.txtConfirm.Visible ? this.txtConfirm.Text : this.txtPassword.Text));
		}

		private void InitializeComponent()
		{
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblPassword.Location = new System.Drawing.Point(12, 12);
			this.lblPassword.Size = new System.Drawing.Size(300, 15);
			this.txtPassword.Location = new System.Drawing.Point(12, 30);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(300, 21);
			this.txtPassword.UseSystemPasswordChar = true;
			this.lblConfirm.Location = new System.Drawing.Point(12, 58);
			this.lblConfirm.Size = new System.Drawing.Size(300, 15);
			this.lblConfirm.Text = "Type it again:";
			this.txtConfirm.Location = new System.Drawing.Point(12, 76);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.Size = new System.Drawing.Size(300, 21);
			this.txtConfirm.UseSystemPasswordChar = true;
			this.btnOk.Location = new System.Drawing.Point(156, 108);
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 108);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 143);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblPassword, this.txtPassword, this.lblConfirm, this.txtConfirm, this.btnOk, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Paloma";
			this.ResumeLayout(false);
		}
	}
}
