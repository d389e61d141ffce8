/*
 * Collects CSV import settings in a modal dialog: six combos map file columns to password fields,
 * a radio group picks the field separator and a checkbox asks to skip the header row. The
 * constructor builds the controls, then Init fills every combo from PasswordColumns and selects
 * entries 0 to 5 in order. Settings live only in the controls; DiscardFirst, GetSeparators and
 * GetOrder read them on each call. The OK click checks that no two combos show the same entry and
 * keeps the dialog open if they do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Paloma.Forms
{
	/// <summary>
	/// Setup dialog for importing a CSV file.
	/// </summary>
	internal class ImportForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The designer gives this combo no none entry while the other five have one, but Init
		/// replaces all six lists with one shared list.
		/// </summary>
		private System.Windows.Forms.ComboBox cboColumn1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtOther;
		private System.Windows.Forms.RadioButton radSemicolon;
		private System.Windows.Forms.RadioButton radColon;
		private System.Windows.Forms.RadioButton radComma;
		private System.Windows.Forms.RadioButton radOther;
		private System.Windows.Forms.ComboBox cboColumn2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboColumn4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboColumn3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ComboBox cboColumn6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboColumn5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkDiscard;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// disposal runs.
			if (disposing && components != null)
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
			this.label1 = new System.Windows.Forms.Label();
			this.cboColumn1 = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radOther = new System.Windows.Forms.RadioButton();
			this.txtOther = new System.Windows.Forms.TextBox();
			this.radSemicolon = new System.Windows.Forms.RadioButton();
			this.radColon = new System.Windows.Forms.RadioButton();
			this.radComma = new System.Windows.Forms.RadioButton();
			this.cboColumn2 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboColumn4 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboColumn3 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.cboColumn6 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboColumn5 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.chkDiscard = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "I Column";
			// 
			// cboColumn1
			// 
			this.cboColumn1.CausesValidation = false;
			this.cboColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboColumn1.FormattingEnabled = true;
			this.cboColumn1.Items.AddRange(new object[] {
															"Item Name",
															"Username",
															"Password",
															"Notes",
															"URL",
															"Creation Date"});
			this.cboColumn1.Location = new System.Drawing.Point(82, 12);
			this.cboColumn1.Name = "cboColumn1";
			this.cboColumn1.Size = new System.Drawing.Size(141, 21);
			this.cboColumn1.TabIndex = 1;
			this.cboColumn1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radOther);
			this.groupBox1.Controls.Add(this.txtOther);
			this.groupBox1.Controls.Add(this.radSemicolon);
			this.groupBox1.Controls.Add(this.radColon);
			this.groupBox1.Controls.Add(this.radComma);
			this.groupBox1.Location = new System.Drawing.Point(238, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(109, 123);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Field separator";
			// 
			// radOther
			// 
			this.radOther.AutoSize = true;
			this.radOther.CausesValidation = false;
			this.radOther.Location = new System.Drawing.Point(6, 93);
			this.radOther.Name = "radOther";
			this.radOther.Size = new System.Drawing.Size(53, 17);
			this.radOther.TabIndex = 4;
			this.radOther.Text = "Other";
			this.radOther.UseVisualStyleBackColor = true;
			// 
			// txtOther
			// 
			this.txtOther.Location = new System.Drawing.Point(65, 92);
			this.txtOther.MaxLength = 1;
			this.txtOther.Name = "txtOther";
			this.txtOther.Size = new System.Drawing.Size(26, 21);
			this.txtOther.TabIndex = 3;
			this.txtOther.Text = "|";
			// 
			// radSemicolon
			// 
			this.radSemicolon.AutoSize = true;
			this.radSemicolon.CausesValidation = false;
			this.radSemicolon.Checked = true;
			this.radSemicolon.Location = new System.Drawing.Point(6, 69);
			this.radSemicolon.Name = "radSemicolon";
			this.radSemicolon.Size = new System.Drawing.Size(87, 17);
			this.radSemicolon.TabIndex = 2;
			this.radSemicolon.TabStop = true;
			this.radSemicolon.Text = "Semicolon (;)";
			this.radSemicolon.UseVisualStyleBackColor = true;
			// 
			// radColon
			// 
			this.radColon.AutoSize = true;
			this.radColon.CausesValidation = false;
			this.radColon.Location = new System.Drawing.Point(6, 46);
			this.radColon.Name = "radColon";
			this.radColon.Size = new System.Drawing.Size(67, 17);
			this.radColon.TabIndex = 1;
			this.radColon.Text = "Colon (:)";
			this.radColon.UseVisualStyleBackColor = true;
			// 
			// radComma
			// 
			this.radComma.AutoSize = true;
			this.radComma.CausesValidation = false;
			this.radComma.Location = new System.Drawing.Point(6, 23);
			this.radComma.Name = "radComma";
			this.radComma.Size = new System.Drawing.Size(75, 17);
			this.radComma.TabIndex = 0;
			this.radComma.Text = "Comma (,)";
			this.radComma.UseVisualStyleBackColor = true;
			// 
			// cboColumn2
			// 
			this.cboColumn2.CausesValidation = false;
			this.cboColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboColumn2.FormattingEnabled = true;
			this.cboColumn2.Items.AddRange(new object[] {
															"Item Name",
															"Username",
															"Password",
															"Notes",
															"URL",
															"Creation Date",
															"-- None --"});
			this.cboColumn2.Location = new System.Drawing.Point(82, 39);
			this.cboColumn2.Name = "cboColumn2";
			this.cboColumn2.Size = new System.Drawing.Size(141, 21);
			this.cboColumn2.TabIndex = 4;
			this.cboColumn2.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "II Column";
			// 
			// cboColumn4
			// 
			this.cboColumn4.CausesValidation = false;
			this.cboColumn4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboColumn4.FormattingEnabled = true;
			this.cboColumn4.Items.AddRange(new object[] {
															"Item Name",
															"Username",
															"Password",
															"Notes",
															"URL",
															"Creation Date",
															"-- None --"});
			this.cboColumn4.Location = new System.Drawing.Point(82, 93);
			this.cboColumn4.Name = "cboColumn4";
			this.cboColumn4.Size = new System.Drawing.Size(141, 21);
			this.cboColumn4.TabIndex = 8;
			this.cboColumn4.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "IV Column";
			// 
			// cboColumn3
			// 
			this.cboColumn3.CausesValidation = false;
			this.cboColumn3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboColumn3.FormattingEnabled = true;
			this.cboColumn3.Items.AddRange(new object[] {
															"Item Name",
															"Username",
															"Password",
															"Notes",
															"URL",
															"Creation Date",
															"-- None --"});
			this.cboColumn3.Location = new System.Drawing.Point(82, 66);
			this.cboColumn3.Name = "cboColumn3";
			this.cboColumn3.Size = new System.Drawing.Size(141, 21);
			this.cboColumn3.TabIndex = 6;
			this.cboColumn3.TabStop = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(57, 13);
			this.label4.TabIndex = 5;
			this.label4.Text = "III Column";
			// 
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(272, 198);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(191, 198);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 10;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// cboColumn6
			// 
			this.cboColumn6.CausesValidation = false;
			this.cboColumn6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboColumn6.FormattingEnabled = true;
			this.cboColumn6.Items.AddRange(new object[] {
															"Item Name",
															"Username",
															"Password",
															"Notes",
															"URL",
															"Creation Date",
															"-- None --"});
			this.cboColumn6.Location = new System.Drawing.Point(82, 147);
			this.cboColumn6.Name = "cboColumn6";
			this.cboColumn6.Size = new System.Drawing.Size(141, 21);
			this.cboColumn6.TabIndex = 14;
			this.cboColumn6.TabStop = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 150);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 13);
			this.label5.TabIndex = 13;
			this.label5.Text = "VI Column";
			// 
			// cboColumn5
			// 
			this.cboColumn5.CausesValidation = false;
			this.cboColumn5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColumn5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cboColumn5.FormattingEnabled = true;
			this.cboColumn5.Items.AddRange(new object[] {
															"Item Name",
															"Username",
															"Password",
															"Notes",
															"URL",
															"Creation Date",
															"-- None --"});
			this.cboColumn5.Location = new System.Drawing.Point(82, 120);
			this.cboColumn5.Name = "cboColumn5";
			this.cboColumn5.Size = new System.Drawing.Size(141, 21);
			this.cboColumn5.TabIndex = 12;
			this.cboColumn5.TabStop = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 123);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(51, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "V Column";
			// 
			// chkDiscard
			// 
			this.chkDiscard.AutoSize = true;
			this.chkDiscard.CausesValidation = false;
			this.chkDiscard.Location = new System.Drawing.Point(15, 184);
			this.chkDiscard.Name = "chkDiscard";
			this.chkDiscard.Size = new System.Drawing.Size(149, 17);
			this.chkDiscard.TabIndex = 15;
			this.chkDiscard.Text = "Discard first row (header)";
			this.chkDiscard.UseVisualStyleBackColor = true;
			// 
			// ImportForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(359, 233);
			this.Controls.Add(this.chkDiscard);
			this.Controls.Add(this.cboColumn6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cboColumn5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.cboColumn4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cboColumn3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cboColumn2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cboColumn1);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import setup";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public ImportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, which creates the combos.
			Init();
			// Set after the controls exist, so the new font reaches the child controls that keep
			// the form's ambient font.
			System.Drawing.Font msgBoxFont = SystemFonts.MessageBoxFont;
			// Overrides the designer's Tahoma with the system message box font.
			this.Font = new System.Drawing.Font(msgBoxFont.Name, msgBoxFont.SizeInPoints, msgBoxFont.Style);
		}
		public bool DiscardFirst 
		{
			get 
			{
				// Read live from the checkbox, which starts unchecked, so this is false unless the
				// user ticks it.
				return this.chkDiscard.Checked;
			}		
		}
		/// <summary>
		/// Returns two characters: index 0 is ';' unless Colon or Comma is chosen, index 1 is the
		/// other candidate. With Other and an empty box, Char.Parse throws, and ',' is used.
		/// </summary>
		public char[] GetSeparators()
		{
			// The defaults ';' then ',' remain only if no radio is checked; the designer checks
			// Semicolon at start.
			char[] pseparators = new char[2];
			pseparators[0] = ';';
			pseparators[1] = ',';
			if (this.radColon.Checked)
			{
				pseparators[0] = ':';
				pseparators[1] = ';';
			}
			else if (this.radComma.Checked)
			{
				pseparators[0] = ',';
				pseparators[1] = ';';
			}
			else if (this.radSemicolon.Checked)
			{
				pseparators[0] = ';';
				pseparators[1] = ',';
			}
			else if (this.radOther.Checked)
			{
				// With Other chosen and '|' in the box, the result is {';', '|'}.
				pseparators[0] = ';';
				try 
				{
					pseparators[1] = Char.Parse(this.txtOther.Text);	
				}
				catch
				{
					pseparators[1] = ',';
				}
			}
			return pseparators;
		}
		private void Init()
		{
			// Replaces the designer's item lists. The default selections below need at least six
			// entries, or setting SelectedIndex throws.
			string [] theItems = PasswordColumns.GetColumns();
			this.cboColumn1.Items.Clear();
			this.cboColumn1.Items.AddRange(theItems);
			this.cboColumn2.Items.Clear();
			this.cboColumn2.Items.AddRange(theItems);
			this.cboColumn3.Items.Clear();
			this.cboColumn3.Items.AddRange(theItems);
			this.cboColumn4.Items.Clear();
			this.cboColumn4.Items.AddRange(theItems);			
			this.cboColumn5.Items.Clear();
			this.cboColumn5.Items.AddRange(theItems);			
			this.cboColumn6.Items.Clear();
			this.cboColumn6.Items.AddRange(theItems);			
			//default order
			this.cboColumn1.SelectedIndex = 0;
			// Column N initially shows entry N-1, so an untouched dialog maps file column k to
			// field k and GetOrder returns {0, 1, 2, 3, 4, 5}.
			this.cboColumn2.SelectedIndex = 1;
			this.cboColumn3.SelectedIndex = 2;
			this.cboColumn4.SelectedIndex = 3;
			this.cboColumn5.SelectedIndex = 4;
			this.cboColumn6.SelectedIndex = 5;
		}
		/// <summary>
		/// Returns an array of 6 int members, one per
		/// passwordField, with values from 0 to 5
		/// -1 means 'no selection'
		/// </summary>
		public int [] GetOrder()
		{
			// Index is the field's position in PasswordColumns; value is the file column (0 to 5)
			// showing it, or -1. If cboColumn3 shows GetColumn(2), orderedFields[2] is 2.
			int title = GetOrderValue(PasswordColumns.GetColumn(0));
			int name = GetOrderValue(PasswordColumns.GetColumn(1));
			int pass = GetOrderValue(PasswordColumns.GetColumn(2));
			int time = GetOrderValue(PasswordColumns.GetColumn(3));
			int url = GetOrderValue(PasswordColumns.GetColumn(4));
			int notes = GetOrderValue(PasswordColumns.GetColumn(5));
			// Only six fields are looked up, so entries past index 5 of GetColumns never get a
			// slot here.
			int [] orderedFields = new int[6];
			orderedFields[0] = title;
			orderedFields[1] = name;
			orderedFields[2] = pass;
			orderedFields[3] = time;
			orderedFields[4] = url;
			orderedFields[5] = notes;
			return orderedFields;
		}
		private int GetOrderValue(string colId)
		{
			// Stays -1 when no combo shows colId; a null SelectedItem casts to null and never
			// matches a non-null id.
			int orderedValue = -1;
			// String == compares by value. The first matching combo wins, which is enough because
			// OK refuses duplicates.
			if ((string) this.cboColumn1.SelectedItem == colId)
			{
				orderedValue = 0;
			}
			else if ((string) this.cboColumn2.SelectedItem == colId)
			{
				orderedValue = 1;
			}
			else if ((string) this.cboColumn3.SelectedItem == colId)
			{
				orderedValue = 2;
			}
			else if ((string) this.cboColumn4.SelectedItem == colId)
			{
				orderedValue = 3;
			}
			else if ((string) this.cboColumn5.SelectedItem == colId)
			{
				orderedValue = 4;
			}
			else if ((string) this.cboColumn6.SelectedItem == colId)
			{
				orderedValue = 5;
			}
			return orderedValue;			
		}
		private bool areComboDuplicates() 
		{
			int i;
			// Compares display text, so any two combos showing the same entry count as a
			// duplicate.
			string [] comboTexts = {this.cboColumn1.Text, 
									 this.cboColumn2.Text, 
									 this.cboColumn3.Text,
									 this.cboColumn4.Text,
									 this.cboColumn5.Text,
									 this.cboColumn6.Text
								    };		
			bool isDup = false;
			foreach (string theText in comboTexts)
			{
				// Each text matches itself, so count is at least 1; a second match, such as
				// cboColumn2 and cboColumn5 both showing Password, makes it 2 and stops the scan.
				int count = 0;
				for (i = 0; i < comboTexts.Length; i++)
				{
					if (theText.Equals(comboTexts[i]))
					{
						count++;		
					}
				}
				if (count > 1)
				{
					isDup = true;
					break;
				}
			}
			return isDup;	
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Without duplicates the handler returns and the button's DialogResult.OK closes the
			// dialog.
			if (this.areComboDuplicates())
			{
				MessageBox.Show(this, "You cannot select the same value in more than one column!",
					"Paloma", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Moves focus back to the first combo so the user can start correcting the
				// mapping.
				this.cboColumn1.Focus();
				// Button OK carries DialogResult.OK, so the dialog would close after this handler;
				// resetting to None keeps it open for correction.
				this.DialogResult = DialogResult.None;
			}
		}
	}
}
