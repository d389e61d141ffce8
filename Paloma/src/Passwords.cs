namespace Paloma
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Security;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using AxsUtils;
	using LLCryptoLib.Crypto;
	using Paloma.Properties;

	internal class Passwords
	{
		#region Variable Declaration
		private bool _modified;
		private int _passwordsCount;
		private string _message;
		private string _dbpassword;
		private Favorites _favorites;
		#endregion


		internal Passwords()
		{
			this._message = string.Empty;
			this._favorites = Paloma.Favorites.DeSerialize();
		}

		/// <summary>
		/// The finalizer writes the favorites back to storage. After DeleteDB sets them to null,
		/// nothing is written.
		/// </summary>
		~Passwords()
		{
			if (this._favorites != null)
			{
				this._favorites.Serialize();
			}
		}

		/// <summary>
		/// Returns the path and file to the current database.
		/// </summary>
		internal static FileInfo DatabaseFile
		{
			get
			{
				string path = System.IO.Path.Combine(DatabasePath, Paloma.Properties.Settings.Default.DatabaseName);
				return new FileInfo(path);
			}
		}

		/// <summary>
		/// Returns the directory path to a database default directory.
		/// </summary>
		internal static string DatabasePath
		{
			get
			{
				RegistryOptions reg = new RegistryOptions();
				string path = reg.DatabasePath;
				// The literal "Default" is replaced by a resolved folder, and that folder is
				// written back to the registry, so later reads return the stored path without
				// resolving it again.
				if (path.Equals("Default"))
				{
					string personalPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					DirectoryInfo personalDir = new DirectoryInfo(personalPath);
					if (personalDir.Exists)
					{
						path = Application.UserAppDataPath;
					}
					else
					{
						path = Path.GetDirectoryName(Application.ExecutablePath);
					}
					reg.DatabasePath = path;
				}
				return path;
			}
		}

		/// <summary>
		/// Gets the encryption algorithm to use with the passwords databse.
		/// </summary>
		/// <value>An object that implements IStreamAlgorithm.</value>
		internal static IStreamAlgorithm Encryption
		{
			get
			{
				FileInfo fi = DatabaseFile;
				IStreamAlgorithm algo = null;
				// An existing file's own metadata picks the algorithm, so a re-save keeps the
				// file's cipher even if the configured setting has changed. A file with no
				// metadata, or no file at all, uses the configured setting.
				if (fi.Exists)
				{
					MetaBinary mb = new MetaBinary(fi.FullName);
					string tmpEncName = mb.Metadata;
					if (tmpEncName != null)
					{
						algo = EncryptFiler.GetEncryptionAlgo(tmpEncName);
					}
				}
				if (algo == null)
				{
					// use the configured setting otherwise
					algo = EncryptFiler.GetEncryptionAlgo(Paloma.Properties.Settings.Default.EncryptionMethod);
				}
				return algo;
			}
		}

		/// <summary>
		/// Reads a file of name importFile and lists the password items, separating its values
		/// by the char[] separator and ordering them as described in the PasswordFields class,
		/// discarding the first item when requested. This is useful
		/// when the first line of the file is a header. 
		/// Each line represents a password item. Lines that start with '#'
		/// are ignored. Format of each line
		/// [password name];[username];[password];[date];[url];[note]
		/// </summary>
		/// <returns>
		/// A List of PasswordFields.
		/// </returns>
		/// <param name="importFile">Path to the import CSV file.</param>
			internal static List<PasswordFields> ReadPasswordsFromCSV(
				string importFile,
				int[] order, char[] separator, bool discardFirst)
		{
			List<PasswordFields> plist = null;
			FileManager fm = FileManager.Reference;
			string[] lines = fm.ReadFileLines(importFile);
			if (fm.ErrorMessage.Length == 0)
			{
				plist = new List<PasswordFields>();
				foreach (string line in lines)
				{
					// ignore these lines
					if (line.Length <= 1 || line.StartsWith("#"))
						continue;

					PasswordFields pf = Paloma.PasswordFields.FromString(line, separator, order);
					plist.Add(pf);
				}
			}

			// remove the first password
			if (discardFirst && plist != null && plist.Count > 0)
			{
				plist.RemoveAt(0);
			}
			return plist;
		}

		/// <summary>
		/// Creates a new XML file with a default empty xml document.
		/// This file has no encryption and only contains an empty 
		/// group of passwords.
		/// </summary>
		/// <param name="dbFullPath"></param>
		/// <returns></returns>
		internal static bool SaveNewXmlDB(string dbFullPath)
		{
			bool ret = true;
			FileStream fs = null;
			XmlTextWriter mTextWriter = null;
			try
			{
				fs = new FileStream(dbFullPath, FileMode.Create);
				mTextWriter = new XmlTextWriter(fs, Config.ENCODING);
				mTextWriter.Formatting = Formatting.Indented;

				mTextWriter.WriteStartDocument(true);
				mTextWriter.WriteComment("Paloma " + Config.AppVersion);
				mTextWriter.WriteStartElement("paloma");
				mTextWriter.WriteStartElement("passwordgroup");
				mTextWriter.WriteStartAttribute("name");
				mTextWriter.WriteValue("Passwords");
				mTextWriter.WriteEndAttribute();
				mTextWriter.WriteEndElement();
				mTextWriter.WriteEndElement();

				mTextWriter.WriteEndDocument();
			}
			catch (Exception)
			{
				ret = false;
			}
			finally
			{
				if (mTextWriter != null)
				{
					mTextWriter.Close();
				}
				if (fs != null)
				{
					fs.Close();
				}
			}
			return ret;
		}

		internal string Password
		{
			get { return this._dbpassword; }
			set { this._dbpassword = value; }
		}

		/// <summary>
		/// Gets the favorite passwords.
		/// </summary>
		internal Favorites FavoritePasswords
		{
			get { return this._favorites; }
		}

		/// <summary>
		/// Resets the internal state and forgets the database password.
		/// </summary>
		internal void Close()
		{
			this._passwordsCount = 0;
			this._message = string.Empty;
			this._modified = false;
			this._dbpassword = null;
		}

		/// <summary>
		/// Tells if the database file exists or not.
		/// </summary>
		internal static bool Exists
		{
			get
			{
				if (Passwords.DatabaseFile == null)
					return false;
				return Passwords.DatabaseFile.Exists;
			}
		}

		/// <summary>
		/// Gets a value indicating whether modifications have been made to the tree view.
		/// </summary>
		internal bool IsModified
		{
			get { return this._modified; }
			set { this._modified = value; }
		}

		/// <summary>
		/// Gets a message from an intenal state.
		/// Read this after each public method is called.
		/// </summary>
		internal string Message
		{
			get
			{
				// Reading Message clears it, so each message can be read only once.
				string msg = this._message;
				this._message = string.Empty;
				return msg;
			}
		}

		#region Load Methods
		/// <summary>
		/// Loads the database file and fills the treeview with nodes.
		/// </summary>
		/// <remarks>
		/// Each node contains a PasswordDetail in its tag property.
		/// Each password node is given a default icon and the parent
		/// nodes are given a text name that better sorts them.
		/// </remarks>
		/// <exception cref="PalomaException">
		/// When the current password is not set.
		/// </exception>
		/// <param name="tv">An empty treeview.</param>
		/// <returns>
		/// True if the database was loaded.
		/// </returns>
		internal bool Load(TreeView tv)
		{
            if (_dbpassword == null)
                throw new PalomaException("Passwords.Load() with password = NULL");
            return Load(tv, _dbpassword);
		}

		/// <summary>
		/// Loads the database file and fills the treeview with nodes.
		/// </summary>
		/// <remarks>
		/// Each node contains a PasswordDetail in its tag property.
		/// Each password node is given a default icon and the parent
		/// nodes are given a text name that better sorts them.
		/// </remarks>
		/// <exception cref="PalomaException">When trying to open a file that doesn't exist.</exception>
		/// <param name="tv">An empty treeview.</param>
		/// <param name="password">The database password.</param>
		/// <returns>
		/// True if the database was loaded.
		/// </returns>
		internal bool Load(TreeView tv, string password)
		{
			bool ok = true;
			this._passwordsCount = 0;
			if (Exists)
			{
				// A null result from LoadFromCrypto means the file could not be decrypted. In that
				// case the stored password is kept as it was, and it is replaced only after a
				// successful decrypt and load.
				string uncrypted = EncryptFiler.LoadFromCrypto(DatabaseFile.FullName, password);
				if(uncrypted == null)
				{
					ok = false;
					this._message = EncryptFiler.ErrorMessage;
				}
				else
				{
					// fill with the new text
					ok = this.FillTreeView(tv, uncrypted);
					if (ok) this._dbpassword = password;
				}
			}
			else
			{
				ok = false;
				throw new PalomaException("XML Database does not exist");
			}

			return ok;
		}

		/// <summary>
		/// Loads the database file and fills the ListView with items.
		/// </summary>
		/// <exception cref="PalomaException">When trying to open a file that doesn't exist.</exception>
		/// <param name="lv">An empty listview.</param>
		/// <param name="password">The database password.</param>
		/// <returns>
		/// True if the database was loaded.
		/// </returns>
		internal bool Load(ListView lv, string password)
		{
			bool ok = true;
			this._passwordsCount = 0;
			if (Exists)
			{
                string uncrypted = EncryptFiler.LoadFromCrypto(DatabaseFile.FullName, password);
				if (uncrypted == null)
				{
					ok = false;
					this._message = EncryptFiler.ErrorMessage;
				}
				else
				{
					// fill with the new text
					ok = this.FillListView(lv, uncrypted);
					if (ok) this._dbpassword = password;
				}
			}
			else
			{
				ok = false;
                throw new PalomaException("XML Database does not exist");
			}
			return ok;
		}

		/// <summary>
		/// If the file exists will delete it.
		/// </summary>
		internal void DeleteDB()
		{
			DatabaseFile.Delete();
			this._favorites = null;
		}
		#endregion Load Methods

		#region Save
		/// <summary>
		/// Saves the database by encrypting the treeview and saving it to the passwords file.
		/// </summary>
		/// <param name="tv">A TreeView that this method uses to read the nodes from.</param>
		/// <returns>True if ok</returns>
		internal bool Save(TreeView tv)
		{
			bool ret = false;
			if (this._dbpassword != null)
			{
				// use current settings
				ret = this.Save(tv, this._dbpassword, Passwords.Encryption);
			}
			return ret;
		}

		/// <summary>
		/// Saves the specified TreeView to the current database.
		/// </summary>
		/// <param name="tv">A TreeView to save the items from.</param>
		/// <param name="password">A password to encrypt the database with.</param>
		/// <returns></returns>
		internal bool Save(TreeView tv, string password)
		{
			return this.Save(tv, password, Passwords.Encryption);
		}

		/// <summary>
		/// Saves the database by encrypting the treeview and saving it to the passwords file.
		/// </summary>
		/// <param name="tv">A TreeView that this method uses to read the nodes from.</param>
		/// <param name="algo">The encryption algorithm to use.</param>
		/// <returns>True if the file was saved successfully.</returns>
		internal bool Save(TreeView tv, IStreamAlgorithm algo)
		{
			if (this._dbpassword == null)
				throw new PalomaException("Passwords.Save: trying to save with null password");
			return this.Save(tv, this._dbpassword, algo);
		}

		/// <summary>
		/// Saves the database by encrypting the treeview and saving it to the passwords file.
		/// </summary>
		/// <param name="tv">A TreeView that this method uses to read the nodes from.</param>
		/// <param name="algo">The encryption algorithm to use.</param>
		/// <param name="password">The password to encrypt/save the database.</param>
		/// <returns>True if the file was saved successfully.</returns>
		internal bool Save(TreeView tv, string password, IStreamAlgorithm algo)
		{
			bool ret = false;
			if (password == null)
			{
				this._message = "Unknown password";
				return false;
			}
			// determine the path to use
			string tmpCleanpath = DatabaseFile.FullName;
			string dir = System.IO.Path.GetDirectoryName(tmpCleanpath);
			// The plain XML is written beside the database with the same base name and an ".xml"
			// extension. For example, "Passwords.neb" in a folder gives "Passwords.xml" in that
			// same folder.
			tmpCleanpath = System.IO.Path.Combine(dir, System.IO.Path.GetFileNameWithoutExtension(tmpCleanpath));
			tmpCleanpath += ".xml";

			// save to temp file then encrypt it
			if (this.SaveTreeView(tmpCleanpath, tv))
			{
				ret = this.EncryptDB(tmpCleanpath, password, algo);
			}

			return ret;
		}

		/// <summary>
		/// Reverts from Password.neb.old to Password.neb.
		/// </summary>
		internal static void RevertToOldPasswordsFile()
		{
			if (System.IO.File.Exists(DatabaseFile.FullName + ".old"))
			{
				System.IO.File.Copy(DatabaseFile.FullName + ".old",
					DatabaseFile.FullName, true);
			}
		}

		/// <summary>
		/// Copies the DatabaseFile to a new file name with an extension of ".old".
		/// </summary>
		internal static void BackupPasswordsFile()
		{
			FileInfo fi = Passwords.DatabaseFile;
			if (fi != null)
			{
				string backupPath = fi.FullName + ".old";
				if (fi.Exists)
				{
					try
					{
						Passwords.DatabaseFile.CopyTo(backupPath, true);
					}
					catch (IOException) { } // we don't really catch this
					catch (UnauthorizedAccessException) { }
					catch (SecurityException) { }
				}
			}
		}
		#endregion Save

		/// <summary>
		/// Translates an XmlDocument with a password xml schema to a CSV document.
		/// </summary>
		/// <param name="xml"></param>
		/// <returns></returns>
		internal static string ToCSVDocument(XmlDocument xml)
		{
			// process the xml text and generate the csv file
			List<PasswordFields> plist = ReadPasswordItems(xml);

			StringBuilder csv = new StringBuilder("# ");
			csv.Append("Paloma");
			csv.Append(" ");
			csv.Append(Config.AppVersion);
			csv.Append(" Password Database");
			csv.Append(Environment.NewLine);
			csv.Append("# ");
			csv.Append("http://www.vendor.example/Paloma/");
			csv.Append(Environment.NewLine);
			csv.Append("# ");
			csv.Append("[Password Name];[Username];[Password];[Date created];[Url];[Note]");
			csv.Append(Environment.NewLine);
			// Fields are joined with ';' without any quoting, so a value that itself contains ';'
			// or a line break adds extra fields on re-import.
			foreach (PasswordFields pf in plist)
			{
				// these are in the order as they appear in the PasswordFields class
				csv.Append(pf.Id);
				csv.Append(';');
				csv.Append(pf.Username);
				csv.Append(';');
				csv.Append(pf.Password);
				csv.Append(';');
				csv.Append(pf.Date.ToShortDateString());
				csv.Append(';');
				csv.Append(pf.Url);
				csv.Append(';');
				csv.Append(pf.Note);
				csv.Append(Environment.NewLine);
			}
			return csv.ToString();
		}

		/// <summary>
		/// Converts an XmlDocument to an Excel SpreadsheetML document of password entries.
		/// </summary>
		/// <param name="xml"></param>
		/// <returns></returns>
		internal static string ToXLDocument(XmlDocument xml)
		{
			// process the xml text and generate the spreadsheet
			List<PasswordFields> plist = ReadPasswordItems(xml);

			StringBuilder xl = new StringBuilder(@"<?xml version=""1.0""?>
<?mso-application progid=""Excel.Sheet""?>
<Workbook xmlns=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:o=""urn:schemas-microsoft-com:office:office""
 xmlns:x=""urn:schemas-microsoft-com:office:excel""
 xmlns:ss=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:html=""http://www.w3.org/TR/REC-html40"">
 <DocumentProperties xmlns=""urn:schemas-microsoft-com:office:office"">
  <LastAuthor>");
			xl.Append("Paloma");
			xl.Append(@"</LastAuthor>
  <Created>2006-04-03T13:10:13Z</Created>
  <Version>11.6568</Version>
 </DocumentProperties>
 <ExcelWorkbook xmlns=""urn:schemas-microsoft-com:office:excel"">
  <WindowHeight>9720</WindowHeight>
  <WindowWidth>15195</WindowWidth>
  <WindowTopX>480</WindowTopX>
  <WindowTopY>30</WindowTopY>
  <ProtectStructure>False</ProtectStructure>
  <ProtectWindows>False</ProtectWindows>
 </ExcelWorkbook>
 <Styles>
  <Style ss:ID=""Default"" ss:Name=""Normal"">
   <Alignment ss:Vertical=""Bottom""/>
   <Borders/>
   <Font/>
   <Interior/>
   <NumberFormat/>
   <Protection/>
  </Style>
  <Style ss:ID=""s23"" ss:Name=""Hyperlink"">
   <Font ss:Color=""#0000FF"" ss:Underline=""Single""/>
  </Style>
  <Style ss:ID=""s21"">
   <NumberFormat
    ss:Format=""Short Date""/>
  </Style>
  <Style ss:ID=""s22"">
   <Font x:Family=""Swiss"" ss:Bold=""1""/>
  </Style>
 </Styles>
 <Worksheet ss:Name=""");
			xl.Append("Paloma");
			xl.Append(@""">
  <Table ss:ExpandedColumnCount=""6"" ");
			xl.Append("ss:ExpandedRowCount=\"");
			// The five extra rows are the title, link, blank and header rows, plus one spare. For
			// example, 3 entries give an ExpandedRowCount of 8.
			xl.Append(plist.Count + 5);
			xl.Append(@""" x:FullColumns=""1""
   x:FullRows=""1"">
   <Column ss:AutoFitWidth=""0"" ss:Width=""96""/>
   <Column ss:AutoFitWidth=""0"" ss:Width=""63""/>
   <Column ss:AutoFitWidth=""0"" ss:Width=""57""/>
   <Column ss:AutoFitWidth=""0"" ss:Width=""66""/>
   <Column ss:AutoFitWidth=""0"" ss:Width=""68.25""/>
   <Column ss:AutoFitWidth=""0"" ss:Width=""123.75""/>
   
   <Row>
    <Cell ss:StyleID=""s22""><Data ss:Type=""String"">");
			xl.Append("Paloma");
			xl.Append(" v");
			xl.Append(Config.AppVersion);
			xl.Append(@" Password Database</Data></Cell>
   </Row>
   <Row>
    <Cell ss:StyleID=""s23"" ss:HRef=""");
			xl.Append("http://www.vendor.example/Paloma/");
			xl.Append(@""">
     <Data ss:Type=""String"">");
			xl.Append("http://www.vendor.example/Paloma/");
			xl.Append(@"</Data></Cell>
   </Row>
   <Row>
    <Cell ss:StyleID=""s23""/>
   </Row>
   <Row>
    <Cell ss:StyleID=""s22""><Data ss:Type=""String"">[Password Name]</Data></Cell>
    <Cell ss:StyleID=""s22""><Data ss:Type=""String"">[Username]</Data></Cell>
	<Cell ss:StyleID=""s22""><Data ss:Type=""String"">[Password]</Data></Cell>
	<Cell ss:StyleID=""s22""><Data ss:Type=""String"">[Date created]</Data></Cell>
	 <Cell ss:StyleID=""s22""><Data ss:Type=""String"">[Url]</Data></Cell>
	  <Cell ss:StyleID=""s22""><Data ss:Type=""String"">[Note]</Data></Cell>
	   </Row>
 ");


			foreach (PasswordFields pf in plist)
			{
				// these are in the order as they appear in the PasswordFields class
				xl.Append(@"<Row>
");
				xl.Append(@"<Cell><Data ss:Type=""String"">");
				xl.Append(SecurityElement.Escape(pf.Id));
				xl.Append(@"</Data></Cell>
");
				xl.Append(@"<Cell><Data ss:Type=""String"">");
				xl.Append(SecurityElement.Escape(pf.Username));
				xl.Append(@"</Data></Cell>
");
				xl.Append(@"<Cell><Data ss:Type=""String"">");
				xl.Append(SecurityElement.Escape(pf.Password));
				xl.Append(@"</Data></Cell>
");
				xl.Append(@"<Cell><Data ss:Type=""String"">");
				xl.Append(pf.Date.ToShortDateString());
				xl.Append(@"</Data></Cell>
");
				xl.Append(@"<Cell><Data ss:Type=""String"">");
				xl.Append(SecurityElement.Escape(pf.Url == null ? null : pf.Url.ToString()));
				xl.Append(@"</Data></Cell>
");
				xl.Append(@"<Cell><Data ss:Type=""String"">");
				xl.Append(SecurityElement.Escape(pf.Note));
				xl.Append(@"</Data></Cell>
");
				xl.Append(@"</Row>
");
			}
			xl.Append(@"  </Table>
  <WorksheetOptions xmlns=""urn:schemas-microsoft-com:office:excel"">
   <Print>
    <ValidPrinterInfo/>
    <HorizontalResolution>600</HorizontalResolution>
    <VerticalResolution>600</VerticalResolution>
   </Print>
   <Selected/>
   <Panes>
    <Pane>
     <Number>1</Number>
     <ActiveRow>");
			xl.Append(1);
			xl.Append(@"</ActiveRow>
     <ActiveCol>1</ActiveCol>
    </Pane>
   </Panes>
   <ProtectObjects>False</ProtectObjects>
   <ProtectScenarios>False</ProtectScenarios>
  </WorksheetOptions>
 </Worksheet>
</Workbook>");
			return xl.ToString();
		}

		/// <summary>
		/// Gets a list of password items found in the XmlDocument.
		/// </summary>
		/// <param name="xml">The xml schema with password tags.</param>
		/// <returns>A list of password items.</returns>
		private static List<PasswordFields> ReadPasswordItems(XmlDocument xml)
		{
			List<PasswordFields> plist = new List<PasswordFields>();
			XmlNodeList nl = xml.GetElementsByTagName("password");
			foreach (XmlNode node in nl)
			{
				plist.Add(Paloma.PasswordFields.FromXml(node));
			}
			return plist;
		}

		/// <summary>
		/// Saves the password database to a file.
		/// </summary>
		/// <param name="filePath">The path to save the database to.</param>
		/// <param name="tv">A TreeView that this method uses to read the nodes from.</param>
		/// <returns>True if the database was saved.</returns>
		private bool SaveTreeView(string filePath, TreeView tv)
		{
			bool ret = true;
			try
			{
				// The backup is taken before the database file is deleted, so the ".old" copy is
				// the only copy on disk until encryption writes the new file.
				// RevertToOldPasswordsFile restores from it.
				Passwords.BackupPasswordsFile();
				if (Passwords.DatabaseFile.Exists)
				{
					// From here until EncryptDB finishes, the passwords exist only as the plain
					// XML file written below.
					Passwords.DatabaseFile.Delete();
				}
				this._passwordsCount = 0;
				using (FileStream fs = new FileStream(filePath, FileMode.Create))
				{
					XmlTextWriter mTextWriter = new XmlTextWriter(fs, Config.ENCODING);
					mTextWriter.Formatting = Formatting.Indented;

					mTextWriter.WriteStartDocument(true);
					mTextWriter.WriteComment("Paloma " + Config.AppVersion);
					mTextWriter.WriteStartElement("paloma");
					mTextWriter.WriteStartElement("passwordgroup");
					mTextWriter.WriteStartAttribute("name");
					// The root node's text becomes the outer group's name, and its children are
					// written beneath it; this mirrors the load, where the first top-level group
					// renames the root node.
					mTextWriter.WriteValue(tv.Nodes[0].Text);
					mTextWriter.WriteEndAttribute();
					foreach (TreeNode tn in tv.Nodes)
					{
						this.SaveNodes(tn.Nodes, mTextWriter);
					}
					mTextWriter.WriteEndElement();
					mTextWriter.WriteEndElement();
					mTextWriter.WriteEndDocument();
					mTextWriter.Close();
				}
			}
			catch (System.UnauthorizedAccessException ua)
			{
				this._message = ua.Message;
				ret = false;
			}
			catch (System.IO.IOException iox)
			{
				this._message = iox.Message;
				ret = false;
			}
			return ret;
		}


		/// <summary>
		/// Encrypts the contents of the specified xml text using the default encryption method.
		/// </summary>
		/// <param name="pathToClean">Uncoded xml.</param>
		/// <returns>True of the xml was encrypted.</returns>
		internal bool EncryptDB(string pathToClean)
		{
			if (this._dbpassword == null)
			{
				throw new PalomaException("Passwords.EncryptDB(): current password is null");
			}
			IStreamAlgorithm algo = Passwords.Encryption;
			if (algo == null)
			{
				throw new PalomaException("Passwords.Encryption: current encryption is null");
			}
			return this.EncryptDB(pathToClean, this._dbpassword, algo);
		}

		/// <summary>
		/// Encrypts the contents of the specified xml uncoded text using the specified password.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// When the path, the password or the algorithm is missing.
		/// </exception>
		/// <param name="pathToClean">A directory path to the xml docment currently unencrypted.</param>
		/// <param name="password">The password of the document.</param>
		/// <param name="algo">The encryption algo to use.</param>
		/// <returns>
		/// True if the xml file was encrypted and the source file, pathToClean,
		/// was deleted.
		/// False if the password could not be applied.
		/// </returns>
		internal bool EncryptDB(string pathToClean, string password, IStreamAlgorithm algo)
		{
			bool ret = true;
			// perform checks
			if (pathToClean == null)
			{
				throw new ArgumentException("Passwords.EncryptDB: pathToClean is null");
			}
			// An empty password is rejected here, while the Save overload only checks for null and
			// lets an empty password reach this throw.
			if (password == null || password.Length == 0)
			{
				throw new ArgumentException("Passwords.EncryptDB: password is null or 0 length");
			}
			if(algo == null)
			{
				throw new ArgumentException("Passwords.EncryptDB: algo is null");
			}
			// time to encrypt
			if (EncryptFiler.SaveToCrypto(pathToClean, password, algo))
			{
				// The plain XML file is deleted only after encryption succeeds. On failure it
				// stays on disk and EncryptFiler.Rollback is called.
				File.Delete(pathToClean);
			}
			else
			{
				this._message = "Encryption failed: " + EncryptFiler.ErrorMessage;
				EncryptFiler.Rollback();
				ret = false;
			}
			return ret;
		}

		#region Private methods.
		/// <summary>
		/// Loads the xml text into the ListView with Wait cursors
		/// being set on the list.
		/// </summary>
		/// <param name="lv">An empty ListView to add items to.</param>
		/// <param name="loadedXml">The string containing the password database.</param>
		/// <returns>True if the xml was loaded OK.</returns>
		private bool FillListView(ListView lv, string loadedXml)
		{
			bool ret = true;
			try
			{
				lv.BeginUpdate();
				lv.UseWaitCursor = true;
				bool mask = Paloma.Properties.Settings.Default.MaskPasswords;
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(loadedXml);
				List<PasswordFields> list = Passwords.ReadPasswordItems(doc);
				foreach (PasswordFields pf in list)
				{
					lv.Items.Add(Passwords.ToListViewItem(pf, mask));
				}
			}
			catch (System.Xml.XmlException)
			{
				// A password that does not decrypt the file yields text that fails to parse as
				// XML, so an XmlException is reported as a wrong password rather than as a corrupt
				// file.
				ret = false;
				this._message = "Wrong password";
			}
			catch (Exception ex)
			{
				ret = false;
				this._message = ex.Message;
			}
			finally
			{
				lv.EndUpdate();
				lv.UseWaitCursor = false;
			}
			return ret;
		}

		/// <summary>
		/// The list view's row for a password: name, username, password (masked when asked),
		/// creation date, URL and note.
		/// </summary>
		internal static ListViewItem ToListViewItem(PasswordFields pf, bool mask)
		{
			ListViewItem lvi = new ListViewItem(pf.Id);
			lvi.SubItems.Add(pf.Username);
			if (mask) lvi.SubItems.Add("************"); else lvi.SubItems.Add(pf.Password);
			lvi.SubItems.Add(pf.Date.ToShortDateString());
			if(pf.Url != null)
			{
				lvi.SubItems.Add(pf.Url.AbsoluteUri);
			}
			else
			{
				lvi.SubItems.Add(string.Empty);
			}
			lvi.SubItems.Add(pf.Note);
			return lvi;
		}

		/// <summary>
		/// Loads the xml text into the treeview with Wait cursors
		/// being set on the tree.
		/// </summary>
		/// <param name="tv">An empty TreeView to add nodes to.</param>
		/// <param name="loadedXml">The string containing the password database.</param>
		/// <returns>True if the xml was loaded OK.</returns>
		private bool FillTreeView(TreeView tv, string loadedXml)
		{
			bool ret = true;
			try
			{
				tv.BeginUpdate();
				tv.UseWaitCursor = true;
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(loadedXml);
				tv.Nodes.Clear();
				TreeNode parent = new TreeNode("Paloma");
				tv.Nodes.Add(parent);
				this.AddTreeNode(doc.DocumentElement, parent);
			}
			catch (System.Xml.XmlException)
			{
				// The tree is cleared only after the XML has parsed, so when the password is wrong
				// the existing nodes are left in place.
				ret = false;
				this._message = "Wrong password";
			}
			catch (Exception ex)
			{
				ret = false;
				this._message = ex.Message;
			}
			finally
			{
				tv.EndUpdate();
				tv.UseWaitCursor = false;
			}
			// The root is expanded only when it has children, and this happens outside the
			// BeginUpdate block, after EndUpdate.
			if (tv.Nodes.Count > 0 && tv.Nodes[0].Nodes.Count > 0)
			{
				tv.Nodes[0].Expand();
			}
			return ret;
		}
		

		private void SaveNodes(TreeNodeCollection tnc, XmlTextWriter xr)
		{
			foreach (TreeNode tn in tnc)
			{
				// A node with children is written as a nested group. A leaf is passed to SaveNode,
				// which writes it as a password if its Tag holds an ItemPassword and as an empty
				// group otherwise, so empty groups survive a save and reload.
				if (tn.Nodes.Count > 0)
				{
					xr.WriteStartElement("passwordgroup");
					xr.WriteStartAttribute("name");
					string treenodetext = "Unknown";
					if (tn.Text.Length > 0) { treenodetext = tn.Text; }
					xr.WriteValue(treenodetext);
					xr.WriteEndAttribute();
					this.SaveNodes(tn.Nodes, xr);
					xr.WriteEndElement();
				}
				else
				{
					this.SaveNode(tn, xr);
				}
			}
		}

		private void AddTreeNode(XmlNode xmlNode, TreeNode treeNode)
		{
			Console.WriteLine("Adding node " + xmlNode.Name);
			if (xmlNode.Name == "passwordgroup")
			{
				XmlNode xn;
				TreeNode tn;
				XmlNodeList cnl = xmlNode.ChildNodes;
				// Each child's first attribute is used as its name, whether it is a group's name
				// or a password's first attribute, so every child element is expected to have at
				// least one attribute.
				for (int y = 0; y <= cnl.Count - 1; y++)
				{
					xn = xmlNode.ChildNodes[y];
					string name = xn.Attributes[0].Value;
					TreeNode child = new TreeNode(name);
					child.Name = name;
					child.ImageIndex = IconPack.ICON_FOLDER_CLOSED;
					child.SelectedImageIndex = IconPack.ICON_FOLDER_CLOSED;
					treeNode.Nodes.Add(child);
					// The node just added is fetched back by its position y, which works because
					// children are appended in order to a node that started empty.
					tn = treeNode.Nodes[y];
					this.AddTreeNode(xn, tn);
				}
			}
			else if (xmlNode.Name == "password")
			{
				// The count is reset at the start of each load and save, and it is incremented
				// once for each password element read or written.
				this._passwordsCount++;
				PasswordFields pf = PasswordFields.FromXml(xmlNode);
				// PasswordFields holds the order of the fields
				treeNode.Text = pf.Id;
				// An icon past the last one in the pack falls back to image 3.
				if (pf.Icon < IconPack.Reference.Count) 
				{
					treeNode.ImageIndex = pf.Icon;
				}
				else
				{
					treeNode.ImageIndex = IconPack.ICON_DOCUMENT;
				}
				treeNode.SelectedImageIndex = IconPack.ICON_SELECT;
				treeNode.Tag = new ItemPassword(pf);
			}
			else if (xmlNode.Name == "paloma")
			{
				XmlNode xn;
				TreeNode tn;
				XmlNodeList cnl = xmlNode.ChildNodes;
				for (int y = 0; y <= cnl.Count - 1; y++)
				{
					xn = xmlNode.ChildNodes[y];
					if (treeNode.Text == "Paloma")
					{
						treeNode.Text = xn.Attributes[0].Value;
						tn = treeNode;
					}
					else
					{
						TreeNode child = new TreeNode(xn.Attributes[0].Value);
						child.ImageIndex = IconPack.ICON_FOLDER_CLOSED;
						child.SelectedImageIndex = IconPack.ICON_FOLDER_CLOSED;
						treeNode.Nodes.Add(child);
						tn = child;
					}
					this.AddTreeNode(xn, tn);
				}
			}

		}

		/// <summary>
		/// Writes the node to the xml as a password element, or as an empty group.
		/// </summary>
		/// <param name="node">The node with its text and tag.</param>
		/// <param name="xml">The xml writer for output to the file.</param>
		private void SaveNode(TreeNode node, XmlTextWriter xml)
		{
			ItemPassword content = (node.Tag as ItemPassword);
			if (content != null)
			{
				this._passwordsCount++;
				content.PasswordDetails.ToXml(xml);
			}
			else // node boders
			{
				xml.WriteStartElement("passwordgroup");
				xml.WriteStartAttribute("name");
				// An empty node text is saved as "Unknown" so the group's name attribute is never
				// empty.
				string nodeText = "Unknown";
				if (node.Text.Length > 0) { nodeText = node.Text; }
				xml.WriteValue(nodeText);
				xml.WriteEndAttribute();
				xml.WriteEndElement();
			}
		}


		#endregion Private methods.
	}
}
