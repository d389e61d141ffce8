/*
 * Shows an encrypted password database as a tree, lists its entries, and handles the menus, search
 * box and tray icon. The form keeps one Passwords object in system.CurrentPasswords, and the tree
 * is its working copy. Load fills the tree under a single root node, and Save writes the tree
 * back. Entry nodes carry an ItemPassword in Tag, while group nodes have no Tag. Each edit goes
 * through Modified, which sets IsModified and rebuilds the list from the tree; Opened clears the
 * flag after a load or a create. Closing, locking and creating ask ConfirmSave first, so unsaved
 * edits are offered for saving before the tree is dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AxsUtils;
using AxsUtils.Win32;
using LiteActivate;
using LLCryptoLib.Crypto;
using Paloma.Properties;

namespace Paloma.Forms
{
	/// <summary>
	/// The main window: the password tree and list, the menus, the search box and the tray icon.
	/// </summary>
	internal partial class PalomaMainForm : Form
	{
		/// <summary>
		/// What the window has open; Options reads its passwords' favorites.
		/// </summary>
		internal PalomaSystem system = new PalomaSystem();

		/// <summary>
		/// Taken from Config in the constructor; it serves the licence check and the Register, Buy
		/// and Check for updates menus.
		/// </summary>
		private LiveRoutine liveRoutine;
		/// <summary>
		/// Shared with listView as its item sorter, so the column and order set by one header click
		/// carry over to the next.
		/// </summary>
		private ListViewColumnSorter sorter = new ListViewColumnSorter();
		/// <summary>
		/// Used up by the first SetVisibleCore call.
		/// </summary>
		private bool startQuiet;
		/// <summary>
		/// Set only by the Exit menu, so that FormClosing closes the window instead of hiding it in
		/// the tray.
		/// </summary>
		private bool exiting;

		/// <summary>
		/// Asks the licence first; when the program may not run the window is disposed, and
		/// Program ends quietly on the ObjectDisposedException that running it throws.
		/// </summary>
		/// <param name="quiet">Started by autorun: the window starts hidden in the tray.</param>
		internal PalomaMainForm(bool quiet)
		{
			InitializeComponent();
			this.startQuiet = quiet;
			// Db and IsOpen dereference this object, so it must exist before any handler runs.
			this.system.CurrentPasswords = new Passwords();
			this.treeView.ImageList = IconPack.Reference.Images16;
			this.listView.ListViewItemSorter = this.sorter;
			// Mono sizes a tool strip text box to its text; the minimum keeps an empty one usable.
			this.txtFind.TextBox.MinimumSize = new System.Drawing.Size(140, 0);
			// The combo items follow Enum.GetNames, and btnFind_Click casts SelectedIndex back to
			// FindWhat, so an index equals a value only while the enum values run 0, 1, 2... in
			// that order.
			this.cboFindWhat.Items.AddRange(Enum.GetNames(typeof(FindWhat)));
			this.cboFindWhat.SelectedIndex = (int)FindWhat.Anything;
			this.notifyIcon.Icon = this.Icon;
			this.liveRoutine = Config.LiveRoutines;
			// StoreSerial is passed as the callback that keeps a serial once it is activated.
			if (!this.liveRoutine.CanRun(new ActivateFunction(this.StoreSerial)))
			{
				this.Dispose();
			}
		}

		/// <summary>
		/// CreateDatabase replaces system.CurrentPasswords, and this property reads the field each
		/// time, so later calls see the new object.
		/// </summary>
		private Passwords Db
		{
			get { return this.system.CurrentPasswords; }
		}

		/// <summary>
		/// An empty tree counts as locked even when a password is still set, because Lock clears
		/// the tree.
		/// </summary>
		private bool IsOpen
		{
			get { return this.Db.Password != null && this.treeView.Nodes.Count > 0; }
		}

		/// <summary>
		/// The selected node while it is still in the tree: under Mono, clearing the tree (Lock,
		/// a new database, Unlock and Revert loading it again) leaves the removed node selected.
		/// </summary>
		private TreeNode SelectedNode
		{
			get
			{
				TreeNode node = this.treeView.SelectedNode;
				return node != null && node.TreeView != null ? node : null;
			}
		}

		/// <summary>
		/// Null for a group, for the root, or when nothing is selected.
		/// </summary>
		private ItemPassword SelectedItem
		{
			get { return this.SelectedNode == null ? null : this.SelectedNode.Tag as ItemPassword; }
		}

		/// <summary>
		/// The selected group, the group of the selected entry, or the root.
		/// </summary>
		private TreeNode SelectedGroup
		{
			get
			{
				// For example, selecting the entry "Bank" under "Samples" gives the Samples node,
				// and no selection gives the root. Nodes[0] needs a loaded tree, so callers check
				// IsOpen first.
				TreeNode node = this.SelectedNode ?? this.treeView.Nodes[0];
				return node.Tag is ItemPassword ? node.Parent : node;
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			// Only the first request to show the window is turned into a hidden one, and the flag
			// is cleared so later Show calls from the tray work normally.
			if (this.startQuiet)
			{
				this.startQuiet = false;
				if (!this.IsHandleCreated)
				{
					this.CreateHandle();
				}
				value = false;
			}
			base.SetVisibleCore(value);
		}

		#region Start and close
		private void PalomaMainForm_Load(object sender, EventArgs e)
		{
			// Stores the designer's toolbar layout under the "reset" key before LoadSettings puts
			// the user's saved layout in its place.
			ToolStripManager.SaveSettings(this, "reset");
			ToolStripManager.LoadSettings(this);
			this.ApplySettings();
			if (Settings.Default.ShowBetaWarning)
			{
				MessageBox.Show(this, "This is beta software: keep a copy of your password database.", "Paloma",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// With no first run recorded, or no database file, the wizard opens; CreateDatabase
			// then sets FirstRun to 1.
			if (new RegistryOptions().FirstRun == 0 || !Passwords.Exists)
			{
				this.NewDatabase();
			}
			else
			{
				this.Unlock();
			}
		}

		private void PalomaMainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close by the user, with the tray option on, becomes a hide. The Exit menu and
			// closes from the system go on to ConfirmSave.
			if (!this.exiting && e.CloseReason == CloseReason.UserClosing && Settings.Default.ToTrayOnClose)
			{
				e.Cancel = true;
				this.Hide();
			}
			else if (!this.ConfirmSave())
			{
				e.Cancel = true;
				// Cleared so that a later click on the window's close button hides the window
				// again.
				this.exiting = false;
			}
		}

		private void PalomaMainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs only when the close was not cancelled. The favorites are serialized whether or
			// not the database was saved.
			ToolStripManager.SaveSettings(this);
			this.Db.FavoritePasswords.Serialize();
			if (Settings.Default.ClearClipOnExit)
			{
				ClipboardUtils.Copy(string.Empty);
			}
			// Hides the tray icon so that it does not stay in the notification area after the
			// program ends.
			this.notifyIcon.Visible = false;
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			this.exiting = true;
			this.Close();
		}

		private void ShowFromTray(object sender, EventArgs e)
		{
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.Activate();
		}

		/// <summary>
		/// Applies the settings that Options changes: the toolbars' renderer and the masking.
		/// </summary>
		private void ApplySettings()
		{
			ToolStripManager.RenderMode = Settings.Default.UseSystemLayout ?
				ToolStripManagerRenderMode.System : ToolStripManagerRenderMode.Professional;
			// RefreshList reads MaskPasswords again, so a change to the masking shows at once.
			this.RefreshList();
		}

		/// <summary>
		/// Asks whether to save unsaved changes; false when the user cancels.
		/// </summary>
		private bool ConfirmSave()
		{
			if (!this.Db.IsModified)
			{
				return true;
			}
			DialogResult answer = MessageBox.Show(this, "Save the changes to the password database?", "Paloma",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// No discards the changes. Yes saves them, and a failed save gives false. Cancel also
			// gives false, so the close or lock is stopped.
			return answer == DialogResult.No || (answer == DialogResult.Yes && this.SaveDatabase());
		}
		#endregion

		#region Database
		private void NewDatabase()
		{
			using (NewDatabaseWizard wizard = new NewDatabaseWizard())
			{
				if (wizard.ShowDialog(this) == DialogResult.OK)
				{
					this.CreateDatabase(wizard.Info);
				}
			}
		}

		private void mnuNew_Click(object sender, EventArgs e)
		{
			// The warning appears only when a database exists; cancelling the wizard afterwards
			// deletes nothing.
			if (!Passwords.Exists || MessageBox.Show(this, "The current password database will be deleted. Go on?", "Paloma",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				this.NewDatabase();
			}
		}

		/// <summary>
		/// Replaces the database with a new one as the wizard describes, and opens it.
		/// </summary>
		private void CreateDatabase(WizardInfo info)
		{
			string password = info.PasswordString;
			if (info.PasswordType == PasswordType.REMOVABLE_DRIVE)
			{
				// With a removable drive, a random 32-character password is written to the key
				// file, and Unlock later reads the first line back. A failed write returns before
				// the old database is touched.
				password = new RandomPasswordGenerator().Password(32);
				FileManager fm = FileManager.Reference;
				fm.SaveFile(Path.Combine(info.PasswordRemovableDrivePath, Config.PASSWORD_FILENAME), password);
				if (fm.ErrorMessage.Length > 0)
				{
					this.ShowError(fm.ErrorMessage);
					return;
				}
			}
			// The old file is deleted, and then the favorites and the tree are emptied, so nothing
			// of the old database stays in memory.
			this.Db.DeleteDB();
			this.system.CurrentPasswords = new Passwords();
			this.Db.FavoritePasswords.Passwords.Clear();
			this.treeView.Nodes.Clear();
			// The new file takes the name from the DatabaseName setting with an .xml extension;
			// for example "passwords.dat" becomes "passwords.xml" in DatabasePath.
			string xml = Path.Combine(Passwords.DatabasePath, Path.GetFileNameWithoutExtension(Settings.Default.DatabaseName) + ".xml");
			// Each step runs only when the one before succeeded. Load must fill the tree before
			// the samples can go under Nodes[0].
			if (!Passwords.SaveNewXmlDB(xml) || !this.Db.EncryptDB(xml, password, StreamAlgorithmFactory.Create(info.PasswordAlgorithm))
				|| !this.Db.Load(this.treeView, password))
			{
				this.ShowError("Cannot create the password database in " + Passwords.DatabasePath + ". " + this.Db.Message);
				return;
			}
			if (info.FillWithSampleData)
			{
				RandomPasswordGenerator generator = new RandomPasswordGenerator();
				TreeNode group = NewGroupNode("Samples");
				group.Nodes.Add(NewEntryNode(new PasswordFields("Web mail", "me@example.com", generator.Password(12),
					"http://mail.example.com/", "A sample entry")));
				group.Nodes.Add(NewEntryNode(new PasswordFields("Bank", "customer", generator.Password(12), null, "Another sample entry")));
				this.treeView.Nodes[0].Nodes.Add(group);
				this.treeView.Nodes[0].ExpandAll();
				// The samples are saved at once, because Opened then clears the modified flag.
				this.Db.Save(this.treeView);
			}
			// These settings are stored only after success; UseRemDrive decides which prompt
			// Unlock uses next time.
			new RegistryOptions().FirstRun = 1;
			Settings.Default.UseRemDrive = info.PasswordType == PasswordType.REMOVABLE_DRIVE;
			Settings.Default.Save();
			this.Opened();
		}

		private void mnuUnlock_Click(object sender, EventArgs e)
		{
			// Runs only when locked and a database file exists.
			if (!this.IsOpen && Passwords.Exists)
			{
				this.Unlock();
			}
		}

		/// <summary>
		/// Asks the master password, or the folder of the key file, until the database opens or
		/// the user cancels.
		/// </summary>
		private void Unlock()
		{
			// A failed Load shows the message and asks again; only a cancelled prompt, returning
			// null, ends the loop.
			while (true)
			{
				string password = Settings.Default.UseRemDrive ? this.ReadKeyFile() : this.AskPassword("Master password:", false);
				if (password == null)
				{
					return;
				}
				if (this.Db.Load(this.treeView, password))
				{
					this.Opened();
					return;
				}
				this.ShowError(this.Db.Message);
			}
		}

		private string ReadKeyFile()
		{
			this.folderBrowserDialog.Description = "Select the folder that holds " + Config.PASSWORD_FILENAME + ":";
			// Asks again after a read error or an empty file. Only the first line is used as the
			// password, and cancelling returns null.
			while (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				FileManager fm = FileManager.Reference;
				string[] lines = fm.ReadFileLines(Path.Combine(this.folderBrowserDialog.SelectedPath, Config.PASSWORD_FILENAME));
				if (fm.ErrorMessage.Length == 0 && lines.Length > 0)
				{
					return lines[0];
				}
				this.ShowError(fm.ErrorMessage.Length > 0 ? fm.ErrorMessage : Config.PASSWORD_FILENAME + " is empty.");
			}
			return null;
		}

		private string AskPassword(string prompt, bool confirm)
		{
			using (PasswordForm form = new PasswordForm(prompt, confirm))
			{
				// Null on cancel, which Unlock treats as giving up.
				return form.ShowDialog(this) == DialogResult.OK ? form.Password : null;
			}
		}

		private void Opened()
		{
			// After a load or a create the tree matches the file. RefreshList then fills the list
			// and the status.
			this.Db.IsModified = false;
			this.RefreshList();
		}

		private void mnuLock_Click(object sender, EventArgs e)
		{
			if (this.ConfirmSave())
			{
				// Clearing the tree makes IsOpen false, so the list empties and the status reads
				// Locked.
				this.Db.Close();
				this.treeView.Nodes.Clear();
				this.RefreshList();
			}
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			if (this.IsOpen)
			{
				this.SaveDatabase();
			}
		}

		private bool SaveDatabase()
		{
			// The flag is cleared only on success, so UpdateStatus drops " (modified)".
			if (this.Db.Save(this.treeView))
			{
				this.Db.IsModified = false;
				this.UpdateStatus();
				return true;
			}
			this.ShowError(this.Db.Message);
			return false;
		}

		private void mnuRevert_Click(object sender, EventArgs e)
		{
			if (this.IsOpen && MessageBox.Show(this, "Go back to the database as it was before the last save?", "Paloma",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The older file replaces the current one and is loaded with the current master
				// password. Any unsaved edits in the tree are replaced.
				Passwords.RevertToOldPasswordsFile();
				if (this.Db.Load(this.treeView, this.Db.Password))
				{
					this.Opened();
				}
				else
				{
					this.ShowError(this.Db.Message);
				}
			}
		}

		private void mnuChangePassword_Click(object sender, EventArgs e)
		{
			string password = this.IsOpen ? this.AskPassword("New master password:", true) : null;
			if (password != null)
			{
				// Saves with the new password and the current encryption. From then on Unlock asks
				// for a typed password instead of the key file, so UseRemDrive is turned off.
				if (this.Db.Save(this.treeView, password, Passwords.Encryption))
				{
					this.Db.Password = password;
					Settings.Default.UseRemDrive = false;
					Settings.Default.Save();
					this.Opened();
				}
				else
				{
					this.ShowError(this.Db.Message);
				}
			}
		}
		#endregion

		#region Import and export
		private void mnuImport_Click(object sender, EventArgs e)
		{
			this.openFileDialog.Filter = "Text files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*";
			// The file is chosen first, then ImportForm gives the column order, the separators and
			// whether to skip the first line.
			if (!this.IsOpen || this.openFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			using (ImportForm form = new ImportForm())
			{
				if (form.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				List<PasswordFields> list = Passwords.ReadPasswordsFromCSV(this.openFileDialog.FileName,
					form.GetOrder(), form.GetSeparators(), form.DiscardFirst);
				// A null list means the read failed, and FileManager holds the reason.
				if (list == null)
				{
					this.ShowError(FileManager.Reference.ErrorMessage);
					return;
				}
				// Imported entries always go into a new "Imported" group under the root, whatever
				// is selected; each import adds another group.
				TreeNode group = NewGroupNode("Imported");
				foreach (PasswordFields pf in list)
				{
					group.Nodes.Add(NewEntryNode(pf));
				}
				this.treeView.Nodes[0].Nodes.Add(group);
				group.Expand();
				this.Modified();
			}
		}

		private void mnuExport_Click(object sender, EventArgs e)
		{
			this.saveFileDialog.Filter = "CSV (*.csv)|*.csv|Spreadsheet (*.xml)|*.xml";
			if (!this.IsOpen || this.saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The export decrypts the saved file, not the tree, so unsaved edits are not exported.
			string xml = EncryptFiler.LoadFromCrypto(Passwords.DatabaseFile.FullName, this.Db.Password);
			if (xml == null)
			{
				this.ShowError(EncryptFiler.ErrorMessage);
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			FileManager fm = FileManager.Reference;
			fm.SaveFile(this.saveFileDialog.FileName,
				this.saveFileDialog.FilterIndex == 2 ? Passwords.ToXLDocument(doc) : Passwords.ToCSVDocument(doc));
			if (fm.ErrorMessage.Length > 0)
			{
				this.ShowError(fm.ErrorMessage);
			}
		}
		#endregion

		#region Entries and groups
		private static TreeNode NewGroupNode(string name)
		{
			TreeNode node = new TreeNode(name);
			node.ImageIndex = IconPack.ICON_FOLDER_CLOSED;
			node.SelectedImageIndex = IconPack.ICON_FOLDER_CLOSED;
			return node;
		}

		private static TreeNode NewEntryNode(PasswordFields pf)
		{
			// The ItemPassword in Tag is what marks a node as an entry for SelectedItem,
			// CollectEntries and the list.
			TreeNode node = new TreeNode(pf.Id);
			node.Tag = new ItemPassword(pf);
			node.ImageIndex = pf.Icon;
			node.SelectedImageIndex = IconPack.ICON_SELECT;
			return node;
		}

		private void mnuAddGroup_Click(object sender, EventArgs e)
		{
			if (this.IsOpen)
			{
				TreeNode group = NewGroupNode("New group");
				// The group goes under the selected group, or under the group of the selected
				// entry, and opens for renaming; AfterLabelEdit takes the new name.
				this.SelectedGroup.Nodes.Add(group);
				this.Modified();
				this.treeView.SelectedNode = group;
				group.BeginEdit();
			}
		}

		private void mnuAddEntry_Click(object sender, EventArgs e)
		{
			// The entry is built from blank fields and added only when the dialog returns OK.
			PasswordFields pf = new PasswordFields(string.Empty, null, null, null, null);
			if (this.IsOpen && this.EditFields(pf))
			{
				TreeNode node = NewEntryNode(pf);
				this.SelectedGroup.Nodes.Add(node);
				this.treeView.SelectedNode = node;
				this.Modified();
			}
		}

		private void mnuEditEntry_Click(object sender, EventArgs e)
		{
			ItemPassword item = this.SelectedItem;
			if (item != null && this.EditFields(item.PasswordDetails))
			{
				// SelectedItem being non-null means treeView.SelectedNode is the entry's node,
				// still in the tree.
				this.treeView.SelectedNode.Text = item.Name;
				this.treeView.SelectedNode.ImageIndex = item.PasswordDetails.Icon;
				this.Modified();
			}
		}

		private bool EditFields(PasswordFields pf)
		{
			using (EntryForm form = new EntryForm(pf))
			{
				return form.ShowDialog(this) == DialogResult.OK;
			}
		}

		private void mnuDelete_Click(object sender, EventArgs e)
		{
			TreeNode node = this.SelectedNode;
			// A node with no Parent is the root, so it cannot be deleted; deleting a group removes
			// every entry under it.
			if (node != null && node.Parent != null && MessageBox.Show(this, "Delete \"" + node.Text + "\"?", "Paloma",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				node.Remove();
				this.Modified();
			}
		}

		private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// A null label means the edit was cancelled, so nothing changes.
			if (e.Label == null)
			{
				return;
			}
			// A name of only spaces is refused, and the old text stays.
			if (e.Label.Trim().Length == 0)
			{
				e.CancelEdit = true;
				this.ShowError("The name cannot be empty.");
				return;
			}
			ItemPassword item = e.Node.Tag as ItemPassword;
			if (item != null)
			{
				// Entries also keep the name in their ItemPassword, which the list and the save
				// read.
				item.Name = e.Label;
			}
			e.Node.Text = e.Label;
			this.Modified();
		}

		private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// TreeView does not select a node on a right-click, so this makes the context menu act
			// on the clicked node.
			this.treeView.SelectedNode = e.Node;
		}

		private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// On a group SelectedItem is null, so a double-click there does nothing.
			this.mnuEditEntry_Click(sender, e);
		}

		private void treeView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.mnuEditEntry_Click(sender, e);
			}
		}

		private void Modified()
		{
			this.Db.IsModified = true;
			this.RefreshList();
		}
		#endregion

		#region List view and status
		/// <summary>
		/// Shows every entry of the tree in the list.
		/// </summary>
		private void RefreshList()
		{
			List<TreeNode> entries = new List<TreeNode>();
			// The tree is empty when locked, and then the list is emptied.
			if (this.treeView.Nodes.Count > 0)
			{
				CollectEntries(this.treeView.Nodes[0].Nodes, entries);
			}
			this.ShowInList(entries);
		}

		/// <summary>
		/// Walks the tree depth-first and collects entries at any depth in tree order; groups are
		/// walked into but never added.
		/// </summary>
		private static void CollectEntries(TreeNodeCollection nodes, List<TreeNode> entries)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag is ItemPassword)
				{
					entries.Add(node);
				}
				CollectEntries(node.Nodes, entries);
			}
		}

		private void ShowInList(List<TreeNode> nodes)
		{
			bool mask = Settings.Default.MaskPasswords;
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			foreach (TreeNode node in nodes)
			{
				ListViewItem lvi = Passwords.ToListViewItem(((ItemPassword)node.Tag).PasswordDetails, mask);
				// Points back to the tree node so that a list selection can select it in the tree.
				lvi.Tag = node;
				this.listView.Items.Add(lvi);
			}
			this.listView.EndUpdate();
			this.UpdateStatus();
		}

		private void UpdateStatus()
		{
			if (this.IsOpen)
			{
				// The count covers the whole tree, so it still shows the total while the list
				// holds search results.
				this.lblStatus.Text = string.Format("{0} passwords{1}", TreeViewTraverser.Reference.GetPasswordsCount(this.treeView),
					this.Db.IsModified ? " (modified)" : string.Empty);
			}
			else
			{
				this.lblStatus.Text = "Locked";
			}
		}

		private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// A second click on the ascending column flips it to descending; any other click sorts
			// the clicked column ascending.
			if (e.Column == this.sorter.SortColumn && this.sorter.Order == SortOrder.Ascending)
			{
				this.sorter.Order = SortOrder.Descending;
			}
			else
			{
				this.sorter.SortColumn = e.Column;
				this.sorter.Order = SortOrder.Ascending;
			}
			this.listView.Sort();
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a single selection drives the tree; after Find selects all the matches, Find
			// sets the tree selection itself.
			if (this.listView.SelectedItems.Count == 1)
			{
				this.treeView.SelectedNode = (TreeNode)this.listView.SelectedItems[0].Tag;
			}
		}
		#endregion

		#region Clipboard and favorites
		private void mnuCopyUsername_Click(object sender, EventArgs e)
		{
			if (this.SelectedItem != null)
			{
				this.CopyToClipboard(this.SelectedItem.PasswordDetails.Username);
			}
		}

		private void mnuCopyPassword_Click(object sender, EventArgs e)
		{
			if (this.SelectedItem != null)
			{
				this.CopyToClipboard(this.SelectedItem.PasswordDetails.Password);
			}
		}

		private void CopyToClipboard(string text)
		{
			Settings settings = Settings.Default;
			// Milliseconds; for example ClipboardSecs 20 gives 20000, and 0 is passed when the
			// timer is off.
			TimedClipboard.CreateTimedClipboard(settings.EnableTimerClipboard ? settings.ClipboardSecs * 1000 : 0).Copy(text);
		}

		private void mnuAddFavorite_Click(object sender, EventArgs e)
		{
			List<ItemPassword> favorites = this.Db.FavoritePasswords.Passwords;
			if (this.SelectedItem != null && !favorites.Contains(this.SelectedItem))
			{
				favorites.Add(this.SelectedItem);
			}
		}

		/// <summary>
		/// Lists the favorites in a menu; choosing one copies its password.
		/// </summary>
		private void mnuFavorites_DropDownOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			menu.DropDownItems.Clear();
			foreach (ItemPassword item in this.Db.FavoritePasswords.Passwords)
			{
				// A copy for each pass, so that each menu item's delegate keeps its own favorite
				// instead of sharing the loop variable.
				ItemPassword favorite = item;
				menu.DropDownItems.Add(favorite.Name, null,
					delegate { this.CopyToClipboard(favorite.PasswordDetails.Password); });
			}
			if (menu.DropDownItems.Count == 0)
			{
				// A disabled placeholder, so the menu is never empty.
				menu.DropDownItems.Add("(none)").Enabled = false;
			}
		}
		#endregion

		#region Find
		private void btnFind_Click(object sender, EventArgs e)
		{
			if (this.txtFind.Text.Length == 0 || !this.IsOpen)
			{
				return;
			}
			List<TreeNode> found = TreeViewTraverser.Reference.FindLeavesByExample(this.treeView,
				(FindWhat)this.cboFindWhat.SelectedIndex, this.txtFind.Text, this.btnIgnoreCase.Checked);
			if (found.Count == 0)
			{
				MessageBox.Show(this, "No passwords found.", "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// The list holds only the matches, all selected, until Clear or the next edit calls
			// RefreshList.
			this.ShowInList(found);
			foreach (ListViewItem lvi in this.listView.Items)
			{
				lvi.Selected = true;
			}
			this.treeView.SelectedNode = found[0];
			found[0].EnsureVisible();
		}

		private void txtFind_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.btnFind_Click(sender, e);
			}
		}

		private void btnClearFind_Click(object sender, EventArgs e)
		{
			this.txtFind.Text = string.Empty;
			this.RefreshList();
		}
		#endregion

		#region Tools and help
		private void mnuGenerate_Click(object sender, EventArgs e)
		{
			using (PasswordGeneratorForm form = new PasswordGeneratorForm())
			{
				form.ShowDialog(this);
			}
		}

		private void mnuOptions_Click(object sender, EventArgs e)
		{
			using (Options options = new Options(this))
			{
				options.ShowDialog(this);
			}
			// Settings are applied again however the dialog was closed.
			this.ApplySettings();
		}

		private void mnuRegister_Click(object sender, EventArgs e)
		{
			this.liveRoutine.Register(new ActivateFunction(this.StoreSerial));
		}

		private void mnuBuy_Click(object sender, EventArgs e)
		{
			this.liveRoutine.Buy();
		}

		private void mnuCheckUpdates_Click(object sender, EventArgs e)
		{
			this.liveRoutine.CheckForUpdates();
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			CheckForUpdates.ApplicationInfo info = Config.AppInfo;
			MessageBox.Show(this, string.Format("{0} {1} (build {2}){3}{4}", info.Name, info.Version, info.Build, Environment.NewLine, info.Url),
				"About " + info.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Keeps an activated serial and its name in the registry; true when they were stored.
		/// </summary>
		private bool StoreSerial(string serialNumber)
		{
			RegistryOptions reg = new RegistryOptions();
			reg.SerialNumber = serialNumber;
			reg.SerialNumberName = this.liveRoutine.SerialInfo.SerialNumberName;
			// Reads the serial back to confirm that the registry write took effect.
			return reg.SerialNumber == serialNumber;
		}

		private void ShowError(string message)
		{
			MessageBox.Show(this, message, "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion
	}
}
