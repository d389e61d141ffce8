/*
 * Asks for a name and a serial; OK and Cancel close the dialog through their DialogResult, Enter
 * and Esc press them, and callers read the values after OK.
 */
using System.Windows.Forms;

namespace LiteActivate
{
	/// <summary>
	/// Asks the name a serial is registered to and the serial itself.
	/// </summary>
	internal class SerialNumberForm : Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblSerial;
		private System.Windows.Forms.TextBox txtSerial;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		internal SerialNumberForm()
		{
			InitializeComponent();
		}

		internal string SerialNumberName
		{
			get { return this.txtName.Text.Trim(); }
		}

		internal string SerialNumber
		{
			// Trimmed, so a serial made only of spaces reads as empty.
			get { return this.txtSerial.Text.Trim(); }
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblSerial = new System.Windows.Forms.Label();
			this.txtSerial = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Size = new System.Drawing.Size(90, 15);
			this.lblName.Text = "Name:";
			this.txtName.Location = new System.Drawing.Point(105, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 21);
			this.lblSerial.Location = new System.Drawing.Point(12, 42);
			this.lblSerial.Size = new System.Drawing.Size(90, 15);
			this.lblSerial.Text = "Serial number:";
			this.txtSerial.Location = new System.Drawing.Point(105, 39);
			this.txtSerial.Name = "txtSerial";
			this.txtSerial.Size = new System.Drawing.Size(220, 21);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(169, 72);
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(250, 72);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(340, 107);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblName, this.txtName, this.lblSerial, this.txtSerial, this.btnOk, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SerialNumberForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter S/N";
			this.ResumeLayout(false);
		}
	}
}
