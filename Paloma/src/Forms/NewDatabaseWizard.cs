/*
 * Collects what a new database needs: either a master password typed twice or an existing folder
 * for the key file, plus an algorithm from StreamAlgorithmFactory and the sample-data flag.
 * btnOk_Click validates only the chosen mode. Info builds a fresh WizardInfo from the controls
 * each time it is read, so callers read it after the dialog returns OK. The static helpers
 * CheckPasswords and AcceptOrRefuse are also used by other dialogs, such as EntryForm.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LLCryptoLib.Crypto;

namespace Paloma.Forms
{
	/// <summary>
	/// Gathers what a new password database needs into a WizardInfo: a typed master password or
	/// a key file on a removable drive, the algorithm and whether to add sample entries.
	/// </summary>
	internal class NewDatabaseWizard : Form
	{
		private System.Windows.Forms.RadioButton radPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtConfirm;
		private System.Windows.Forms.RadioButton radRemovable;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblAlgorithm;
		private System.Windows.Forms.ComboBox cboAlgorithm;
		private System.Windows.Forms.CheckBox chkSampleData;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

		internal NewDatabaseWizard()
		{
			InitializeComponent();
			this.cboAlgorithm.Items.AddRange(StreamAlgorithmFactory.GetAlgos());
			// Selecting the first name keeps SelectedItem non-null for Info, which needs GetAlgos
			// to return at least one name.
			this.cboAlgorithm.SelectedIndex = 0;
		}

		internal WizardInfo Info
		{
			get
			{
				WizardInfo info = new WizardInfo();
				info.PasswordType = this.radRemovable.Checked ? PasswordType.REMOVABLE_DRIVE : PasswordType.STRING;
				// Both the password and the folder are copied whatever the mode; PasswordType
				// tells the reader which of them counts.
				info.PasswordString = this.txtPassword.Text;
				info.PasswordRemovableDrivePath = this.txtFolder.Text;
				// The combo holds algorithm names, so parsing the shown text gives the enum value;
				// a name that is not in SupportedStreamAlgorithms throws here.
				info.PasswordAlgorithm = (SupportedStreamAlgorithms)Enum.Parse(typeof(SupportedStreamAlgorithms), this.cboAlgorithm.SelectedItem.ToString());
				info.FillWithSampleData = this.chkSampleData.Checked;
				return info;
			}
		}

		/// <summary>
		/// Null when the password may be used, else why not: it is empty or the two differ.
		/// </summary>
		internal static string CheckPasswords(string password, string confirm)
		{
			// Empty is refused before the comparison, so two empty boxes give the empty message
			// rather than passing as a match.
			if (password.Length == 0)
				return "The password cannot be empty.";
			if (password != confirm)
				return "The two passwords differ.";
			return null;
		}

		/// <summary>
		/// Closes the dialog with OK when there is no error, else shows it and keeps the dialog
		/// open. The OK buttons carry no DialogResult: on Mono it closes the dialog even when the
		/// Click handler sets None.
		/// </summary>
		internal static void AcceptOrRefuse(Form dialog, string error)
		{
			// Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
			if (error == null)
				dialog.DialogResult = DialogResult.OK;
			else
				MessageBox.Show(dialog, error, "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			this.folderBrowserDialog.Description = "Select a folder on the removable drive for " + Config.PASSWORD_FILENAME + ":";
			if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.txtFolder.Text = this.folderBrowserDialog.SelectedPath;
				// Picking a folder also switches to key-file mode, so btnOk_Click then checks the
				// folder instead of the passwords.
				this.radRemovable.Checked = true;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			string error;
			// Only the selected mode is validated. In key-file mode the typed passwords are
			// ignored, and an empty folder box fails Directory.Exists.
			if (this.radRemovable.Checked)
				error = Directory.Exists(this.txtFolder.Text) ? null : "Choose an existing folder for the key file.";
			else
				error = CheckPasswords(this.txtPassword.Text, this.txtConfirm.Text);
			AcceptOrRefuse(this, error);
		}

		private void InitializeComponent()
		{
			this.radPassword = new System.Windows.Forms.RadioButton();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.radRemovable = new System.Windows.Forms.RadioButton();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblAlgorithm = new System.Windows.Forms.Label();
			this.cboAlgorithm = new System.Windows.Forms.ComboBox();
			this.chkSampleData = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			this.radPassword.Checked = true;
			this.radPassword.Location = new System.Drawing.Point(12, 12);
			this.radPassword.Name = "radPassword";
			this.radPassword.Size = new System.Drawing.Size(340, 18);
			this.radPassword.Text = "Master password (type it twice):";
			this.txtPassword.Location = new System.Drawing.Point(30, 34);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(322, 21);
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtConfirm.Location = new System.Drawing.Point(30, 60);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.Size = new System.Drawing.Size(322, 21);
			this.txtConfirm.UseSystemPasswordChar = true;
			this.radRemovable.Location = new System.Drawing.Point(12, 92);
			this.radRemovable.Name = "radRemovable";
			this.radRemovable.Size = new System.Drawing.Size(340, 18);
			this.radRemovable.Text = "Key file on a removable drive (random password):";
			this.txtFolder.Location = new System.Drawing.Point(30, 114);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(286, 21);
			this.btnBrowse.Location = new System.Drawing.Point(322, 113);
			this.btnBrowse.Size = new System.Drawing.Size(30, 23);
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.lblAlgorithm.Location = new System.Drawing.Point(12, 148);
			this.lblAlgorithm.Size = new System.Drawing.Size(100, 15);
			this.lblAlgorithm.Text = "Encryption:";
			this.cboAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAlgorithm.Location = new System.Drawing.Point(112, 145);
			this.cboAlgorithm.Name = "cboAlgorithm";
			this.cboAlgorithm.Size = new System.Drawing.Size(240, 21);
			this.chkSampleData.Location = new System.Drawing.Point(12, 176);
			this.chkSampleData.Name = "chkSampleData";
			this.chkSampleData.Size = new System.Drawing.Size(340, 18);
			this.chkSampleData.Text = "Fill with sample data";
			this.btnOk.Location = new System.Drawing.Point(196, 206);
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(277, 206);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(364, 241);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radPassword, this.txtPassword, this.txtConfirm, this.radRemovable, this.txtFolder, this.btnBrowse,
				this.lblAlgorithm, this.cboAlgorithm, this.chkSampleData, this.btnOk, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDatabaseWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New password database";
			this.ResumeLayout(false);
		}
	}
}
