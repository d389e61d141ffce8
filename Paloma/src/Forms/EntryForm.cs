/*
 * Fills the text boxes from one PasswordFields object and, on OK, writes the edited values back
 * into that same object. The password can be replaced from the generator dialog. The icon list is
 * built from IconPack. Closing on OK goes through NewDatabaseWizard.AcceptOrRefuse, which shows
 * any error and leaves the dialog open.
 */
using System;
using System.Windows.Forms;

namespace Paloma.Forms
{
	/// <summary>
	/// Edits one password entry: name, username, password, URL, note and icon. The fields are
	/// changed only when the dialog closes with OK.
	/// </summary>
	internal class EntryForm : Form
	{
		private PasswordFields fields;

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.ListView lstIcons;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		internal EntryForm(PasswordFields fields)
		{
			InitializeComponent();
			this.fields = fields;
			this.txtName.Text = fields.Id;
			this.txtUsername.Text = fields.Username;
			this.txtPassword.Text = fields.Password;
			this.txtPassword.UseSystemPasswordChar = Properties.Settings.Default.MaskPasswords;
			// A null URL shows as an empty box; otherwise the box gets its absolute form, which
			// may differ from what was typed earlier.
			this.txtUrl.Text = fields.Url == null ? string.Empty : fields.Url.AbsoluteUri;
			this.txtNote.Text = fields.Note;
			if (IconPack.Reference.IsUsable)
			{
				this.lstIcons.LargeImageList = IconPack.Reference.Images48;
				// List item k stands for icon ICON_DOCUMENT + k, and btnOk_Click maps the
				// selection back the same way. An entry whose icon is below ICON_DOCUMENT shows no
				// selection.
				for (int i = IconPack.ICON_DOCUMENT; i < IconPack.Reference.Count; i++)
				{
					this.lstIcons.Items.Add(i.ToString(), i).Selected = i == fields.Icon;
				}
			}
		}

		private void btnGenerate_Click(object sender, EventArgs e)
		{
			using (PasswordGeneratorForm generator = new PasswordGeneratorForm())
			{
				// An empty generator output keeps the current password.
				if (generator.ShowDialog(this) == DialogResult.OK && generator.Output.Length > 0)
				{
					this.txtPassword.Text = generator.Output;
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Uri url = null;
			string error = null;
			// The name is checked trimmed. The URL is checked only when the box is not empty, so
			// an empty box stores a null Url.
			if (this.txtName.Text.Trim().Length == 0)
				error = "The name cannot be empty.";
			else if (this.txtUrl.Text.Length > 0 && !Uri.TryCreate(this.txtUrl.Text, UriKind.Absolute, out url))
				error = "The URL is not valid: write it whole, as http://www.example.com/.";
			// On error nothing is written, so the entry stays as it was while the dialog remains
			// open.
			if (error == null)
			{
				this.fields.Id = this.txtName.Text.Trim();
				this.fields.Username = this.txtUsername.Text;
				this.fields.Password = this.txtPassword.Text;
				this.fields.Url = url;
				this.fields.Note = this.txtNote.Text;
				// With nothing selected, the entry keeps its previous icon.
				if (this.lstIcons.SelectedIndices.Count > 0)
					this.fields.Icon = IconPack.ICON_DOCUMENT + this.lstIcons.SelectedIndices[0];
			}
			NewDatabaseWizard.AcceptOrRefuse(this, error);
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.lstIcons = new System.Windows.Forms.ListView();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Size = new System.Drawing.Size(80, 15);
			this.lblName.Text = "Name:";
			this.txtName.Location = new System.Drawing.Point(95, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(300, 21);
			this.lblUsername.Location = new System.Drawing.Point(12, 42);
			this.lblUsername.Size = new System.Drawing.Size(80, 15);
			this.lblUsername.Text = "Username:";
			this.txtUsername.Location = new System.Drawing.Point(95, 39);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(300, 21);
			this.lblPassword.Location = new System.Drawing.Point(12, 69);
			this.lblPassword.Size = new System.Drawing.Size(80, 15);
			this.lblPassword.Text = "Password:";
			this.txtPassword.Location = new System.Drawing.Point(95, 66);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(214, 21);
			this.btnGenerate.Location = new System.Drawing.Point(315, 65);
			this.btnGenerate.Size = new System.Drawing.Size(80, 23);
			this.btnGenerate.Text = "Generate...";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			this.lblUrl.Location = new System.Drawing.Point(12, 96);
			this.lblUrl.Size = new System.Drawing.Size(80, 15);
			this.lblUrl.Text = "URL:";
			this.txtUrl.Location = new System.Drawing.Point(95, 93);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(300, 21);
			this.lblNote.Location = new System.Drawing.Point(12, 123);
			this.lblNote.Size = new System.Drawing.Size(80, 15);
			this.lblNote.Text = "Note:";
			this.txtNote.Location = new System.Drawing.Point(95, 120);
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(300, 60);
			this.lstIcons.HideSelection = false;
			this.lstIcons.Location = new System.Drawing.Point(95, 188);
			this.lstIcons.MultiSelect = false;
			this.lstIcons.Name = "lstIcons";
			this.lstIcons.Size = new System.Drawing.Size(300, 90);
			this.btnOk.Location = new System.Drawing.Point(239, 290);
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(320, 290);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(407, 325);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblName, this.txtName, this.lblUsername, this.txtUsername, this.lblPassword, this.txtPassword,
				this.btnGenerate, this.lblUrl, this.txtUrl, this.lblNote, this.txtNote, this.lstIcons, this.btnOk, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EntryForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Password entry";
			this.ResumeLayout(false);
		}
	}
}
