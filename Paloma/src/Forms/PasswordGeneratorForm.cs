/*
 * Fills the output box either with a RandomPasswordGenerator password built from the checked sets
 * and the chosen length, or with RandomPasswordGenerator.Hash of a pass phrase. The caller reads
 * Output, which returns whatever the box holds, including hand edits.
 */
using System;
using System.Windows.Forms;

namespace Paloma.Forms
{
	/// <summary>
	/// Makes a random password from the chosen character sets and length, or one from a pass
	/// phrase; Output is the password shown.
	/// </summary>
	internal class PasswordGeneratorForm : NewPasswordWizard3
	{
		private System.Windows.Forms.CheckBox chkLetters;
		private System.Windows.Forms.CheckBox chkDigits;
		private System.Windows.Forms.CheckBox chkSymbols;
		private System.Windows.Forms.Label lblLength;
		private System.Windows.Forms.NumericUpDown numLength;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Label lblPhrase;
		private System.Windows.Forms.TextBox txtPhrase;
		private System.Windows.Forms.Button btnFromPhrase;
		private System.Windows.Forms.TextBox txtOutput;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		internal PasswordGeneratorForm()
		{
			InitializeComponent();
		}

		public override string Output
		{
			get { return this.txtOutput.Text; }
		}

		private void btnGenerate_Click(object sender, EventArgs e)
		{
			RandomPasswordGenerator generator = new RandomPasswordGenerator();
			// A new generator is made on each click, so it takes its sets only from the boxes
			// checked now.
			generator.SetCharacterSet(this.chkLetters.Checked, this.chkDigits.Checked, this.chkSymbols.Checked);
			// The spinner limits the length to 4 through 64 and starts at 12.
			this.txtOutput.Text = generator.Password(this.numLength.Value);
		}

		private void btnFromPhrase_Click(object sender, EventArgs e)
		{
			// An empty phrase leaves the previous output unchanged.
			if (this.txtPhrase.Text.Length > 0)
			{
				this.txtOutput.Text = RandomPasswordGenerator.Hash(this.txtPhrase.Text);
			}
		}

		private void InitializeComponent()
		{
			this.chkLetters = new System.Windows.Forms.CheckBox();
			this.chkDigits = new System.Windows.Forms.CheckBox();
			this.chkSymbols = new System.Windows.Forms.CheckBox();
			this.lblLength = new System.Windows.Forms.Label();
			this.numLength = new System.Windows.Forms.NumericUpDown();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.lblPhrase = new System.Windows.Forms.Label();
			this.txtPhrase = new System.Windows.Forms.TextBox();
			this.btnFromPhrase = new System.Windows.Forms.Button();
			this.txtOutput = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
			this.SuspendLayout();
			this.chkLetters.Checked = true;
			this.chkLetters.Location = new System.Drawing.Point(12, 12);
			this.chkLetters.Name = "chkLetters";
			this.chkLetters.Size = new System.Drawing.Size(80, 18);
			this.chkLetters.Text = "Letters";
			this.chkDigits.Checked = true;
			this.chkDigits.Location = new System.Drawing.Point(100, 12);
			this.chkDigits.Name = "chkDigits";
			this.chkDigits.Size = new System.Drawing.Size(80, 18);
			this.chkDigits.Text = "Digits";
			this.chkSymbols.Location = new System.Drawing.Point(188, 12);
			this.chkSymbols.Name = "chkSymbols";
			this.chkSymbols.Size = new System.Drawing.Size(80, 18);
			this.chkSymbols.Text = "Symbols";
			this.lblLength.Location = new System.Drawing.Point(12, 42);
			this.lblLength.Size = new System.Drawing.Size(60, 15);
			this.lblLength.Text = "Length:";
			this.numLength.Location = new System.Drawing.Point(75, 39);
			this.numLength.Minimum = new decimal(4);
			this.numLength.Maximum = new decimal(64);
			this.numLength.Name = "numLength";
			this.numLength.Size = new System.Drawing.Size(60, 21);
			this.numLength.Value = new decimal(12);
			this.btnGenerate.Location = new System.Drawing.Point(236, 38);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(90, 23);
			this.btnGenerate.Text = "Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			this.lblPhrase.Location = new System.Drawing.Point(12, 74);
			this.lblPhrase.Size = new System.Drawing.Size(80, 15);
			this.lblPhrase.Text = "Pass phrase:";
			this.txtPhrase.Location = new System.Drawing.Point(95, 71);
			this.txtPhrase.Name = "txtPhrase";
			this.txtPhrase.Size = new System.Drawing.Size(135, 21);
			this.btnFromPhrase.Location = new System.Drawing.Point(236, 70);
			this.btnFromPhrase.Name = "btnFromPhrase";
			this.btnFromPhrase.Size = new System.Drawing.Size(90, 23);
			this.btnFromPhrase.Text = "From phrase";
			this.btnFromPhrase.Click += new System.EventHandler(this.btnFromPhrase_Click);
			this.txtOutput.Location = new System.Drawing.Point(12, 104);
			this.txtOutput.Name = "txtOutput";
			this.txtOutput.Size = new System.Drawing.Size(314, 21);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(170, 136);
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(251, 136);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(338, 171);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.chkLetters, this.chkDigits, this.chkSymbols, this.lblLength, this.numLength, this.btnGenerate,
				this.lblPhrase, this.txtPhrase, this.btnFromPhrase, this.txtOutput, this.btnOk, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordGeneratorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generate password";
			((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
