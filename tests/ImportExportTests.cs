/*
 * Checks export and import of a saved database. CSV written from its XML reads back with
 * ImportForm's default choices. A CSV with a chosen column order, comma separator and discarded
 * header reads as expected. The spreadsheet export holds a row for each entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Paloma;
using Paloma.Forms;
using Xunit;

namespace Tests
{
	public class ImportExportTests
	{
		/// <summary>
		/// The saved database's XML, as the main window's export reads it.
		/// </summary>
		static XmlDocument Exported(TempDatabase temp)
		{
			TreeView tv = new TreeView();
			Passwords db = temp.Create(tv);
			tv.Nodes[0].Nodes.Add(TempDatabase.Group("Web",
				TempDatabase.Entry("mail", "me", "s3cret", "http://mail.example.com/", "a note"),
				TempDatabase.Entry("bank", "customer", "12&<34", null, null)));
			Assert.True(db.Save(tv));
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(EncryptFiler.LoadFromCrypto(Passwords.DatabaseFile.FullName, TempDatabase.PASSWORD));
			return doc;
		}

		[Fact]
		public void ExportedCsvImportsBackWithTheDefaultChoices()
		{
			using (TempDatabase temp = new TempDatabase())
			using (ImportForm form = new ImportForm())
			{
				string csv = Path.Combine(temp.Dir, "export.csv");
				File.WriteAllText(csv, Passwords.ToCSVDocument(Exported(temp)));
				// ImportForm's defaults must match the export's column layout. The note left out
				// comes back as an empty string, while the URL left out stays null.
				var back = Passwords.ReadPasswordsFromCSV(csv, form.GetOrder(), form.GetSeparators(), form.DiscardFirst)
					.Select(pf => new object[] { pf.Id, pf.Username, pf.Password, pf.Url == null ? null : pf.Url.AbsoluteUri, pf.Note, pf.Date });
				Assert.Equal(new[] {
					new object[] { "mail", "me", "s3cret", "http://mail.example.com/", "a note", DateTime.Today },
					new object[] { "bank", "customer", "12&<34", null, string.Empty, DateTime.Today } }, back);
			}
		}

		[Fact]
		public void ImportTakesTheChosenOrderSeparatorAndHeader()
		{
			using (TempDatabase temp = new TempDatabase())
			using (ImportForm form = new ImportForm())
			{
				string csv = Path.Combine(temp.Dir, "import.txt");
				// The header line is dropped by chkDiscard, and the '#' line is expected to be
				// skipped too. The fourth field, "extra", is ignored because columns four to six
				// are set to None.
				File.WriteAllLines(csv, new[] { "user,name,password", "# a comment", "bob,Bank,pw1", "eve,Mail,pw2,extra" });
				FormControls.Named<ComboBox>(form, "cboColumn1").SelectedItem = "Username";
				FormControls.Named<ComboBox>(form, "cboColumn2").SelectedItem = "Item Name";
				foreach (string name in new[] { "cboColumn4", "cboColumn5", "cboColumn6" })
					FormControls.Named<ComboBox>(form, name).SelectedItem = "-- None --";
				FormControls.Named<RadioButton>(form, "radComma").Checked = true;
				FormControls.Named<CheckBox>(form, "chkDiscard").Checked = true;

				var back = Passwords.ReadPasswordsFromCSV(csv, form.GetOrder(), form.GetSeparators(), form.DiscardFirst)
					.Select(pf => pf.Id + "/" + pf.Username + "/" + pf.Password + "/" + pf.Note);
				// Column 1 fills Username, column 2 the name and column 3, left at its default,
				// the password. So "bob,Bank,pw1" gives Bank/bob/pw1 with an empty note.
				Assert.Equal(new[] { "Bank/bob/pw1/", "Mail/eve/pw2/" }, back);
				// A file that doesn't exist gives null rather than an empty list.
				Assert.Null(Passwords.ReadPasswordsFromCSV(Path.Combine(temp.Dir, "missing.csv"), form.GetOrder(), form.GetSeparators(), false));
			}
		}

		[Fact]
		public void SpreadsheetHasARowForEachEntry()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				XmlDocument sheet = new XmlDocument();
				sheet.LoadXml(Passwords.ToXLDocument(Exported(temp)));
				XmlNamespaceManager ns = new XmlNamespaceManager(sheet.NameTable);
				ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
				// The first four rows are skipped. Each later row joins its data cells with | in
				// the order name, user, password, short date, URL, note, and the test expects an
				// ExpandedRowCount of 7.
				var rows = sheet.SelectNodes("//ss:Row", ns).Cast<XmlNode>().Skip(4)
					.Select(r => string.Join("|", r.SelectNodes("ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(d => d.InnerText)));
				Assert.Equal(new[] {
					"mail|me|s3cret|" + DateTime.Today.ToShortDateString() + "|http://mail.example.com/|a note",
					"bank|customer|12&<34|" + DateTime.Today.ToShortDateString() + "||" }, rows);
				Assert.Equal("7", sheet.SelectSingleNode("//ss:Table/@ss:ExpandedRowCount", ns).Value);
			}
		}
	}
}
