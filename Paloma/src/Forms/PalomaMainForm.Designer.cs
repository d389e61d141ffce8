namespace Paloma.Forms
{
	partial class PalomaMainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			this.components = new System.ComponentModel.Container();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.findStrip = new System.Windows.Forms.ToolStrip();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.treeView = new System.Windows.Forms.TreeView();
			this.listView = new System.Windows.Forms.ListView();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.treeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUnlock = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLock = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRevert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChangePassword = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAddGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAddEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuCopyUsername = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopyPassword = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNoFavorites = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFavorites = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGenerate = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRegister = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBuy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxCopyUsername = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxCopyPassword = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxAddFavorite = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxEditEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.trayShow = new System.Windows.Forms.ToolStripMenuItem();
			this.trayFavorites = new System.Windows.Forms.ToolStripMenuItem();
			this.trayExit = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAddEntry = new System.Windows.Forms.ToolStripButton();
			this.btnCopyUsername = new System.Windows.Forms.ToolStripButton();
			this.btnCopyPassword = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.txtFind = new System.Windows.Forms.ToolStripTextBox();
			this.cboFindWhat = new System.Windows.Forms.ToolStripComboBox();
			this.btnIgnoreCase = new System.Windows.Forms.ToolStripButton();
			this.btnFind = new System.Windows.Forms.ToolStripButton();
			this.btnClearFind = new System.Windows.Forms.ToolStripButton();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colUsername = new System.Windows.Forms.ColumnHeader();
			this.colPassword = new System.Windows.Forms.ColumnHeader();
			this.colCreated = new System.Windows.Forms.ColumnHeader();
			this.colUrl = new System.Windows.Forms.ColumnHeader();
			this.colNote = new System.Windows.Forms.ColumnHeader();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.findStrip.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuNew
			// 
			this.mnuNew.Name = "mnuNew";
			this.mnuNew.Text = "&New database...";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// mnuUnlock
			// 
			this.mnuUnlock.Name = "mnuUnlock";
			this.mnuUnlock.Text = "&Unlock...";
			this.mnuUnlock.Click += new System.EventHandler(this.mnuUnlock_Click);
			// 
			// mnuLock
			// 
			this.mnuLock.Name = "mnuLock";
			this.mnuLock.Text = "&Lock";
			this.mnuLock.Click += new System.EventHandler(this.mnuLock_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Name = "mnuSave";
			this.mnuSave.Text = "&Save";
			this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuRevert
			// 
			this.mnuRevert.Name = "mnuRevert";
			this.mnuRevert.Text = "&Revert to last saved";
			this.mnuRevert.Click += new System.EventHandler(this.mnuRevert_Click);
			// 
			// mnuChangePassword
			// 
			this.mnuChangePassword.Name = "mnuChangePassword";
			this.mnuChangePassword.Text = "&Change master password...";
			this.mnuChangePassword.Click += new System.EventHandler(this.mnuChangePassword_Click);
			// 
			// mnuImport
			// 
			this.mnuImport.Name = "mnuImport";
			this.mnuImport.Text = "&Import...";
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Text = "&Export...";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuFile
			// 
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Text = "&File";
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNew,
				this.mnuUnlock,
				this.mnuLock,
				this.toolStripSeparator1,
				this.mnuSave,
				this.mnuRevert,
				this.mnuChangePassword,
				this.toolStripSeparator2,
				this.mnuImport,
				this.mnuExport,
				this.toolStripSeparator3,
				this.mnuExit});
			// 
			// mnuAddGroup
			// 
			this.mnuAddGroup.Name = "mnuAddGroup";
			this.mnuAddGroup.Text = "Add &group";
			this.mnuAddGroup.Click += new System.EventHandler(this.mnuAddGroup_Click);
			// 
			// mnuAddEntry
			// 
			this.mnuAddEntry.Name = "mnuAddEntry";
			this.mnuAddEntry.Text = "Add &entry...";
			this.mnuAddEntry.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.mnuAddEntry.Click += new System.EventHandler(this.mnuAddEntry_Click);
			// 
			// mnuEditEntry
			// 
			this.mnuEditEntry.Name = "mnuEditEntry";
			this.mnuEditEntry.Text = "E&dit entry...";
			this.mnuEditEntry.Click += new System.EventHandler(this.mnuEditEntry_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Text = "De&lete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuCopyUsername
			// 
			this.mnuCopyUsername.Name = "mnuCopyUsername";
			this.mnuCopyUsername.Text = "Copy &username";
			this.mnuCopyUsername.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.mnuCopyUsername.Click += new System.EventHandler(this.mnuCopyUsername_Click);
			// 
			// mnuCopyPassword
			// 
			this.mnuCopyPassword.Name = "mnuCopyPassword";
			this.mnuCopyPassword.Text = "Copy &password";
			this.mnuCopyPassword.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C)));
			this.mnuCopyPassword.Click += new System.EventHandler(this.mnuCopyPassword_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Text = "&Edit";
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuAddGroup,
				this.mnuAddEntry,
				this.mnuEditEntry,
				this.mnuDelete,
				this.toolStripSeparator4,
				this.mnuCopyUsername,
				this.mnuCopyPassword});
			// 
			// mnuNoFavorites
			// 
			this.mnuNoFavorites.Name = "mnuNoFavorites";
			this.mnuNoFavorites.Text = "(none)";
			// 
			// mnuFavorites
			// 
			this.mnuFavorites.Name = "mnuFavorites";
			this.mnuFavorites.Text = "F&avorites";
			this.mnuFavorites.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuNoFavorites});
			// 
			// mnuGenerate
			// 
			this.mnuGenerate.Name = "mnuGenerate";
			this.mnuGenerate.Text = "&Generate password...";
			this.mnuGenerate.Click += new System.EventHandler(this.mnuGenerate_Click);
			// 
			// mnuOptions
			// 
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.Text = "&Options...";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// mnuTools
			// 
			this.mnuTools.Name = "mnuTools";
			this.mnuTools.Text = "&Tools";
			this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuGenerate,
				this.mnuOptions});
			// 
			// mnuRegister
			// 
			this.mnuRegister.Name = "mnuRegister";
			this.mnuRegister.Text = "&Register...";
			this.mnuRegister.Click += new System.EventHandler(this.mnuRegister_Click);
			// 
			// mnuBuy
			// 
			this.mnuBuy.Name = "mnuBuy";
			this.mnuBuy.Text = "&Buy...";
			this.mnuBuy.Click += new System.EventHandler(this.mnuBuy_Click);
			// 
			// mnuCheckUpdates
			// 
			this.mnuCheckUpdates.Name = "mnuCheckUpdates";
			this.mnuCheckUpdates.Text = "&Check for updates";
			this.mnuCheckUpdates.Click += new System.EventHandler(this.mnuCheckUpdates_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Text = "&About...";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Text = "&Help";
			this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuRegister,
				this.mnuBuy,
				this.mnuCheckUpdates,
				this.mnuAbout});
			this.mnuFavorites.DropDownOpening += new System.EventHandler(this.mnuFavorites_DropDownOpening);
			// 
			// ctxCopyUsername
			// 
			this.ctxCopyUsername.Name = "ctxCopyUsername";
			this.ctxCopyUsername.Text = "Copy &username";
			this.ctxCopyUsername.Click += new System.EventHandler(this.mnuCopyUsername_Click);
			// 
			// ctxCopyPassword
			// 
			this.ctxCopyPassword.Name = "ctxCopyPassword";
			this.ctxCopyPassword.Text = "Copy &password";
			this.ctxCopyPassword.Click += new System.EventHandler(this.mnuCopyPassword_Click);
			// 
			// ctxAddFavorite
			// 
			this.ctxAddFavorite.Name = "ctxAddFavorite";
			this.ctxAddFavorite.Text = "Add to &Favorites";
			this.ctxAddFavorite.Click += new System.EventHandler(this.mnuAddFavorite_Click);
			// 
			// ctxEditEntry
			// 
			this.ctxEditEntry.Name = "ctxEditEntry";
			this.ctxEditEntry.Text = "&Edit...";
			this.ctxEditEntry.Click += new System.EventHandler(this.mnuEditEntry_Click);
			// 
			// ctxDelete
			// 
			this.ctxDelete.Name = "ctxDelete";
			this.ctxDelete.Text = "&Delete";
			this.ctxDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// trayShow
			// 
			this.trayShow.Name = "trayShow";
			this.trayShow.Text = "&Show Paloma";
			this.trayShow.Click += new System.EventHandler(this.ShowFromTray);
			// 
			// trayFavorites
			// 
			this.trayFavorites.Name = "trayFavorites";
			this.trayFavorites.Text = "F&avorites";
			// 
			// trayExit
			// 
			this.trayExit.Name = "trayExit";
			this.trayExit.Text = "E&xit";
			this.trayExit.Click += new System.EventHandler(this.mnuExit_Click);
			this.trayFavorites.DropDownItems.Add("(none)");
			this.trayFavorites.DropDownOpening += new System.EventHandler(this.mnuFavorites_DropDownOpening);
			// 
			// btnAddEntry
			// 
			this.btnAddEntry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnAddEntry.Name = "btnAddEntry";
			this.btnAddEntry.Text = "Add entry";
			this.btnAddEntry.Click += new System.EventHandler(this.mnuAddEntry_Click);
			// 
			// btnCopyUsername
			// 
			this.btnCopyUsername.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnCopyUsername.Name = "btnCopyUsername";
			this.btnCopyUsername.Text = "Copy username";
			this.btnCopyUsername.Click += new System.EventHandler(this.mnuCopyUsername_Click);
			// 
			// btnCopyPassword
			// 
			this.btnCopyPassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnCopyPassword.Name = "btnCopyPassword";
			this.btnCopyPassword.Text = "Copy password";
			this.btnCopyPassword.Click += new System.EventHandler(this.mnuCopyPassword_Click);
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSave.Name = "btnSave";
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// txtFind
			// 
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(140, 25);
			this.txtFind.ToolTipText = "Find";
			this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
			// 
			// cboFindWhat
			// 
			this.cboFindWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFindWhat.Name = "cboFindWhat";
			this.cboFindWhat.Size = new System.Drawing.Size(90, 25);
			// 
			// btnIgnoreCase
			// 
			this.btnIgnoreCase.Checked = true;
			this.btnIgnoreCase.CheckOnClick = true;
			this.btnIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnIgnoreCase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnIgnoreCase.Name = "btnIgnoreCase";
			this.btnIgnoreCase.Text = "Ignore case";
			// 
			// btnFind
			// 
			this.btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnFind.Name = "btnFind";
			this.btnFind.Text = "Find";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// btnClearFind
			// 
			this.btnClearFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClearFind.Name = "btnClearFind";
			this.btnClearFind.Text = "Clear";
			this.btnClearFind.Click += new System.EventHandler(this.btnClearFind_Click);
			this.colName.Text = "Name";
			this.colName.Width = 120;
			this.colUsername.Text = "Username";
			this.colUsername.Width = 100;
			this.colPassword.Text = "Password";
			this.colPassword.Width = 90;
			this.colCreated.Text = "Created";
			this.colCreated.Width = 80;
			this.colUrl.Text = "URL";
			this.colUrl.Width = 140;
			this.colNote.Text = "Note";
			this.colNote.Width = 140;
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuFile,
				this.mnuEdit,
				this.mnuFavorites,
				this.mnuTools,
				this.mnuHelp});
			this.menuStrip.Name = "menuStrip";
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.btnAddEntry,
				this.btnCopyUsername,
				this.btnCopyPassword,
				this.btnSave});
			this.toolStrip.Name = "toolStrip";
			// 
			// findStrip
			// 
			this.findStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.txtFind,
				this.cboFindWhat,
				this.btnIgnoreCase,
				this.btnFind,
				this.btnClearFind});
			this.findStrip.Name = "findStrip";
			// 
			// treeView
			// 
			this.treeView.ContextMenuStrip = this.treeMenu;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.LabelEdit = true;
			this.treeView.Name = "treeView";
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
			this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colName,
				this.colUsername,
				this.colPassword,
				this.colCreated,
				this.colUrl,
				this.colNote});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Name = "listView";
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listView.DoubleClick += new System.EventHandler(this.mnuEditEntry_Click);
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.treeView);
			this.splitContainer.Panel2.Controls.Add(this.listView);
			this.splitContainer.Size = new System.Drawing.Size(760, 381);
			this.splitContainer.SplitterDistance = 220;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.lblStatus});
			this.statusStrip.Name = "statusStrip";
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Text = "Locked";
			// 
			// treeMenu
			// 
			this.treeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctxCopyUsername,
				this.ctxCopyPassword,
				this.ctxAddFavorite,
				this.ctxEditEntry,
				this.ctxDelete});
			this.treeMenu.Name = "treeMenu";
			// 
			// trayMenu
			// 
			this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.trayShow,
				this.trayFavorites,
				this.trayExit});
			this.trayMenu.Name = "trayMenu";
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.trayMenu;
			this.notifyIcon.Text = "Paloma";
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.ShowFromTray);
			// 
			// PalomaMainForm
			// 
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.findStrip);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "PalomaMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Paloma";
			this.Load += new System.EventHandler(this.PalomaMainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PalomaMainForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PalomaMainForm_FormClosed);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.findStrip.ResumeLayout(false);
			this.findStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStrip findStrip;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ContextMenuStrip treeMenu;
		private System.Windows.Forms.ContextMenuStrip trayMenu;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolStripMenuItem mnuNew;
		private System.Windows.Forms.ToolStripMenuItem mnuUnlock;
		private System.Windows.Forms.ToolStripMenuItem mnuLock;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuSave;
		private System.Windows.Forms.ToolStripMenuItem mnuRevert;
		private System.Windows.Forms.ToolStripMenuItem mnuChangePassword;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuImport;
		private System.Windows.Forms.ToolStripMenuItem mnuExport;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuAddGroup;
		private System.Windows.Forms.ToolStripMenuItem mnuAddEntry;
		private System.Windows.Forms.ToolStripMenuItem mnuEditEntry;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem mnuCopyUsername;
		private System.Windows.Forms.ToolStripMenuItem mnuCopyPassword;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuNoFavorites;
		private System.Windows.Forms.ToolStripMenuItem mnuFavorites;
		private System.Windows.Forms.ToolStripMenuItem mnuGenerate;
		private System.Windows.Forms.ToolStripMenuItem mnuOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuTools;
		private System.Windows.Forms.ToolStripMenuItem mnuRegister;
		private System.Windows.Forms.ToolStripMenuItem mnuBuy;
		private System.Windows.Forms.ToolStripMenuItem mnuCheckUpdates;
		private System.Windows.Forms.ToolStripMenuItem mnuAbout;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem ctxCopyUsername;
		private System.Windows.Forms.ToolStripMenuItem ctxCopyPassword;
		private System.Windows.Forms.ToolStripMenuItem ctxAddFavorite;
		private System.Windows.Forms.ToolStripMenuItem ctxEditEntry;
		private System.Windows.Forms.ToolStripMenuItem ctxDelete;
		private System.Windows.Forms.ToolStripMenuItem trayShow;
		private System.Windows.Forms.ToolStripMenuItem trayFavorites;
		private System.Windows.Forms.ToolStripMenuItem trayExit;
		private System.Windows.Forms.ToolStripButton btnAddEntry;
		private System.Windows.Forms.ToolStripButton btnCopyUsername;
		private System.Windows.Forms.ToolStripButton btnCopyPassword;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.ToolStripTextBox txtFind;
		private System.Windows.Forms.ToolStripComboBox cboFindWhat;
		private System.Windows.Forms.ToolStripButton btnIgnoreCase;
		private System.Windows.Forms.ToolStripButton btnFind;
		private System.Windows.Forms.ToolStripButton btnClearFind;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colUsername;
		private System.Windows.Forms.ColumnHeader colPassword;
		private System.Windows.Forms.ColumnHeader colCreated;
		private System.Windows.Forms.ColumnHeader colUrl;
		private System.Windows.Forms.ColumnHeader colNote;
	}
}
