/*
 * Shows a tabbed options dialog and applies its changes. InitOptions fills the controls from the
 * shared Settings.Default instance, the database path, the algorithm list and the main form's
 * favorites, and SyncOptions writes the control values back, saves them and updates the per-user
 * Run entry. Removing a favorite edits the main form's live collection at once, and choosing a new
 * folder calls SyncOptions and copies the store straight away, so neither waits for OK.
 * InitializeComponent must run before InitOptions, because the controls must exist first.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Microsoft.Win32;

using Paloma.Properties;
using LLCryptoLib.Crypto;

namespace Paloma.Forms
{

    /// <summary>
    /// Defines the configuration dialog
    /// and is responsible for applying changes
    /// </summary>
    internal class Options : Form
    {

        #region Private members and constructor

        /// <summary>
        /// This is the application-wide Settings.Default object, so Reset and Save in this form act
        /// on the settings the rest of the program reads.
        /// </summary>
        private Paloma.Properties.Settings settings;

        /// <summary>
        /// The main form. Reset toolbar reloads its toolstrip layout.
        /// </summary>
        private PalomaMainForm parent;

        /// <summary>
        /// This is the same Favorites object the main form holds, taken once here. Edits through it
        /// change the main form's favorites directly.
        /// </summary>
        private Favorites favHandle;

        /// <summary>
        /// Receives the database folder in SyncOptions. The other values go to settings instead.
        /// </summary>
        private RegistryOptions registrySettings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentForm">The main window Form</param>
        internal Options(PalomaMainForm parentForm)
        {
            this.parent = parentForm;
            // If the main form later switches to another password set, this dialog still refers to
            // the favorites read here.
            this.favHandle = parentForm.system.CurrentPasswords.FavoritePasswords;
            this.settings = Properties.Settings.Default;
            this.registrySettings = new RegistryOptions();
            InitializeComponent();
            Font mbf = System.Drawing.SystemFonts.MessageBoxFont;
            // This replaces the designer's Tahoma with the system message-box font at the same
            // 8.25 size. It runs after InitializeComponent so the designer does not overwrite it.
            this.Font = new Font(mbf.Name, 8.25f, mbf.Style);
            // The controls must exist before they are filled, so this comes after
            // InitializeComponent.
            InitOptions();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///  Initiate Options Dialog values according to user settings
        /// </summary>
        internal void InitOptions()
        {
            // tab Path
            string path = Passwords.DatabasePath;
            // The box holds a folder, not a file, because btnChoosePath_Click starts the folder
            // browser from it. The tooltip shows the whole path when the read-only box is too
            // narrow for it.
            this.txtDatabase.Text = path;
            this.toolTip.SetToolTip(this.txtDatabase, path);
            // get available encryption methods from the stream algorithm factory
            this.cboEncryption.Items.Clear();
            // Clearing first lets InitOptions run again from btnRestore_Click without duplicating
            // the entries.
            this.cboEncryption.Items.AddRange(StreamAlgorithmFactory.GetAlgos());
            // default encryption mode is the last used
            string encryptionMethod = this.settings.EncryptionMethod;
            // The first algorithm is preselected so a stored name that no longer matches still
            // leaves a valid choice. The factory must return at least one algorithm, or setting
            // index 0 throws.
            this.cboEncryption.SelectedIndex = 0;
            // For example, with items "A", "B", "C" and a stored "B", index reaches 1 and "B" is
            // selected. A stored "b" matches nothing, so "A" at index 0 stays selected.
            if (encryptionMethod != null)
            {
                int index = 0;
                foreach (object item in this.cboEncryption.Items)
                {
                    // Matching is exact and case-sensitive on the algorithm's ToString text.
                    if (item.ToString().Equals(encryptionMethod))
                    {
                        this.cboEncryption.SelectedIndex = index;
                        break;
                    }
                    index ++;
                }
            }
            else
                this.cboEncryption.SelectedIndex = 0;
            
            // tab Clipboard
            this.chkClearClipboard.Checked = this.settings.ClearClipOnExit;
            this.chkEnableTimedClipboard.Checked = this.settings.EnableTimerClipboard;
            // For example, a stored 10 becomes the text "10", which SyncOptions later parses back.
            this.txtClipboardSecs.Text = string.Format("{0}", this.settings.ClipboardSecs);

            // tab Favorites
            this.lstFavorites.Items.Clear();
            // Only names go into the list box, and btnRemove_Click maps a selected name back to
            // its password by comparing names.
            foreach (ItemPassword p in this.favHandle.Passwords)
            {
                this.lstFavorites.Items.Add(p.Name);
            }
 
            // tab Preferences
            this.chkTray.Checked = this.settings.ToTrayOnClose;
            this.chkPasswordsMasked.Checked = this.settings.MaskPasswords;
            this.chkBetaWarning.Checked = this.settings.ShowBetaWarning;
            this.chkRemDrive.Checked = this.settings.UseRemDrive;
            this.chkSystemLayout.Checked = this.settings.UseSystemLayout;
            this.chkAutorun.Checked = this.settings.Autorun;
        }

        /// <summary>
        /// Copies every control back into settings and the registry options, then persists them. It
        /// runs from the OK button and also from btnChoosePath_Click, so picking a folder commits
        /// all current dialog values before OK. InitOptions must have run first, so that
        /// cboEncryption has a selected item.
        /// </summary>
        internal void SyncOptions()
        {
            // The path is stored through RegistryOptions, not in Settings.
            this.registrySettings.DatabasePath = txtDatabase.Text;
            this.settings.ToTrayOnClose = this.chkTray.Checked;
            this.settings.EncryptionMethod = this.cboEncryption.SelectedItem.ToString();
            this.settings.MaskPasswords = this.chkPasswordsMasked.Checked;
            this.settings.ClearClipOnExit = this.chkClearClipboard.Checked;
            this.settings.EnableTimerClipboard = this.chkEnableTimedClipboard.Checked;
            // This relies on the Validating handler having left numeric text; otherwise
            // Int32.Parse throws.
            this.settings.ClipboardSecs = Int32.Parse(this.txtClipboardSecs.Text);
            this.settings.ShowBetaWarning = chkBetaWarning.Checked;
            this.settings.UseRemDrive = chkRemDrive.Checked;
            this.settings.UseSystemLayout = chkSystemLayout.Checked;
            this.settings.Autorun = chkAutorun.Checked;
            // Settings are saved before the Run key is touched, so they persist even if the
            // registry step throws.
            this.settings.Save();
            // set autorun at startup
            SetAutorun(this.chkAutorun.Checked);
        }

        /// <summary>
        /// close options window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the form after this handler returns.
            this.SyncOptions();
        }

        /// <summary>
        /// Let the user change the database path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChoosePath_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog.Description = "Select a folder for the encrypted password database:";
            this.folderBrowserDialog.SelectedPath = this.txtDatabase.Text;
            // Passing this as owner keeps the folder browser modal to the options dialog.
            // Cancelling leaves the path and files untouched.
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The old folder is captured before the text box changes, because it is the copy
                // source below.
                string oldPath = this.txtDatabase.Text;
                this.txtDatabase.Text = this.folderBrowserDialog.SelectedPath;
                // The new folder must be stored before MovePasswordsFile, which reads the target
                // through Passwords.DatabaseFile.
                this.SyncOptions();

                // This copies from the old folder to Passwords.DatabaseFile, which is read only
                // after SyncOptions has stored the new folder. It copies and never deletes, so the
                // old file stays where it was.
                if (!MovePasswordsFile(oldPath))
                    MessageBox.Show(this, "File error: cannot move passwords file to " + oldPath, "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Returns false only when one of the three caught exceptions occurs while copying. Any
        /// other exception from CopyTo reaches the caller.
        /// </summary>
        private static bool MovePasswordsFile(string oldPasswordsPath)
        {
            bool isSuccess = true;
            // For example, folder "C:\Old" and database name "p.db" give "C:\Old\p.db". The name
            // comes from the current settings, so the old and new files have the same name.
            string oldCompleteFileName = System.IO.Path.Combine(oldPasswordsPath, Properties.Settings.Default.DatabaseName);
            // If no store exists in the old folder, nothing is copied and the result is still
            // true.
            if (File.Exists(oldCompleteFileName))
            {
                FileInfo oldPasswordsFile = new FileInfo(oldCompleteFileName);
                try
                {
                    // CopyTo does not overwrite, so an existing store in the target folder raises
                    // IOException and the method returns false.
                    oldPasswordsFile.CopyTo(Passwords.DatabaseFile.FullName);
                }
                catch (System.IO.IOException)
                {
                    isSuccess = false;
                }
                catch (UnauthorizedAccessException)
                {
                    isSuccess = false;
                }
                catch (System.Security.SecurityException)
                {
                    isSuccess = false;
                }
            }
            return isSuccess;
        }


        /// <summary>
        /// Removes a favorite
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The Remove button stays enabled after any selection, so this check covers an empty
            // selection.
            if (this.lstFavorites.SelectedItem != null)
            {
                // The items were added as name strings in InitOptions, so the cast gives the name.
                string name = this.lstFavorites.SelectedItem as string;
                // The list entry is removed before the collection is searched, so if no password
                // matches, only the list box changes.
                this.lstFavorites.Items.Remove(name);
                ItemPassword found = null;
                // The loop does not stop at the first match, so with duplicate names the last
                // matching password is removed. The removal runs after the loop because the
                // collection cannot change while it is enumerated.
                foreach (ItemPassword p in this.favHandle.Passwords)
                {
                    if (p.Name == name)
                    {
                        found = p; 
                    }
                }
                // Nothing is removed from the favorites when no name matched.
                if (found != null)
                    this.favHandle.Passwords.Remove(found);
            }
        }

        private void lstFavorites_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button is never disabled again. btnRemove_Click checks for a null selection
            // instead.
            this.btnRemove.Enabled = true;
        }

        private void btnResetToolbar_Click(object sender, EventArgs e)
        {
            // This reloads the main form's toolstrip layout from the settings saved under the
            // "reset" key.
            System.Windows.Forms.ToolStripManager.LoadSettings(this.parent, "reset");
            // Repaints the main form so the reloaded toolstrip layout shows.
            this.parent.Refresh();
        }

        /// <summary>
        /// changing the clipboard seconds 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClipboardSecs_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // The parsed value is discarded, because the text is only being tested.
                // Int32.Parse also accepts surrounding spaces, such as " 5".
                Int32.Parse(this.txtClipboardSecs.Text);
            }
            catch
            {
                // Non-numeric text is replaced with "10" instead of cancelling, so focus can still
                // leave the box. MaxLength of 2 keeps the value between -9 and 99.
                this.txtClipboardSecs.Text = "10";
            }
        }

        /// <summary>
        /// Only Yes restores. No and Cancel both leave everything as it is.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to restore original settings?", "Paloma",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reset and Save restore the stored defaults, and InitOptions reloads the
                // controls. The Run key changes only when OK is pressed.
                this.settings.Reset();
                // Saving right after Reset makes the defaults persist even if the dialog is then
                // cancelled.
                this.settings.Save();
                // This refills every tab, including the path, the algorithm list and the
                // favorites, from the restored values.
                this.InitOptions();
            }
        }

        /// <summary>
        /// Static so that other code can set the Run entry without opening the dialog. SyncOptions
        /// calls it with the Autorun checkbox value.
        /// </summary>
        internal static void SetAutorun(bool autorun)
        {
            // Opens the per-user Run key with write access, because both branches may change it.
            RegistryKey k = Registry.CurrentUser.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (autorun)
            {
                string ExeName = Application.ExecutablePath;
                // The Run value is the product name, and its data is the quoted executable path
                // followed by the "quiet" argument. Nothing is written if the executable file is not found.
                if (System.IO.File.Exists(ExeName)) k.SetValue(Application.ProductName, "\"" + ExeName + "\" quiet");
            }
            else
            {
                // DeleteValue throws when the value is absent, hence the check.
                if (k.GetValue(Application.ProductName) != null) k.DeleteValue(Application.ProductName);
            }
            // Releases the registry handle after the value is written or removed.
            k.Close();
        }

        /// <summary>
        /// Adds nothing. It only tells the user where favorites are added.
        /// </summary>
        private void btnAddFavorite_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "To add a favorite password, browse the passwords in tree view,\n then select 'Add to Favorites' from the" +
                " context menu", "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns imageList and toolTip, which were created with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel closes the dialog without SyncOptions. Favorite removals, a folder change and a
        /// restore have already taken effect by then.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Its DialogResult is OK and it is the AcceptButton, so Enter also saves through
        /// btnClose_Click.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TabPage tabFavorites;
        private System.Windows.Forms.Button btnAddFavorite;
        /// <summary>
        /// Starts disabled until the first selection in lstFavorites.
        /// </summary>
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListBox lstFavorites;
        private System.Windows.Forms.TabPage tabPreferences;
        private System.Windows.Forms.CheckBox chkAutorun;
        private System.Windows.Forms.CheckBox chkSystemLayout;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.CheckBox chkRemDrive;
        private System.Windows.Forms.CheckBox chkBetaWarning;
        private System.Windows.Forms.Button btnResetToolbar;
        private System.Windows.Forms.CheckBox chkPasswordsMasked;
        private System.Windows.Forms.CheckBox chkTray;
        private System.Windows.Forms.TabPage tabClipboard;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// MaxLength 2 and the Validating handler keep this text parseable by SyncOptions.
        /// </summary>
        private System.Windows.Forms.TextBox txtClipboardSecs;
        private System.Windows.Forms.CheckBox chkEnableTimedClipboard;
        private System.Windows.Forms.CheckBox chkClearClipboard;
        private System.Windows.Forms.TabPage tabPath;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// DropDownList style lets the user pick only factory-supplied items, so the saved name is
        /// always one of the algorithm names.
        /// </summary>
        private System.Windows.Forms.ComboBox cboEncryption;
        private System.Windows.Forms.Button btnChoosePath;
        private System.Windows.Forms.Label lblPath;
        /// <summary>
        /// Read-only, so the path changes only through btnChoosePath_Click.
        /// </summary>
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.TabControl tabControl;




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, hence the check. When disposing
            // is false, only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the child controls and the window handle.
            base.Dispose(disposing);
        }


        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.btnRemove = new System.Windows.Forms.Button();
            this.chkTray = new System.Windows.Forms.CheckBox();
            this.chkPasswordsMasked = new System.Windows.Forms.CheckBox();
            this.chkBetaWarning = new System.Windows.Forms.CheckBox();
            this.chkRemDrive = new System.Windows.Forms.CheckBox();
            this.chkSystemLayout = new System.Windows.Forms.CheckBox();
            this.chkAutorun = new System.Windows.Forms.CheckBox();
            this.chkClearClipboard = new System.Windows.Forms.CheckBox();
            this.chkEnableTimedClipboard = new System.Windows.Forms.CheckBox();
            this.txtClipboardSecs = new System.Windows.Forms.TextBox();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.btnChoosePath = new System.Windows.Forms.Button();
            this.cboEncryption = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabFavorites = new System.Windows.Forms.TabPage();
            this.btnAddFavorite = new System.Windows.Forms.Button();
            this.lstFavorites = new System.Windows.Forms.ListBox();
            this.tabPreferences = new System.Windows.Forms.TabPage();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnResetToolbar = new System.Windows.Forms.Button();
            this.tabClipboard = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPath = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabFavorites.SuspendLayout();
            this.tabPreferences.SuspendLayout();
            this.tabClipboard.SuspendLayout();
            this.tabPath.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "connect16.png");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpKeyword(this.btnCancel, "Close without applying changes");
            this.btnCancel.Location = new System.Drawing.Point(301, 233);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpKeyword(this.btnOk, "Apply changes and close");
            this.btnOk.Location = new System.Drawing.Point(220, 233);
            this.btnOk.Name = "btnOk";
            this.helpProvider.SetShowHelp(this.btnOk, true);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.helpProvider.SetHelpKeyword(this.btnRemove, "Remove an item from the favorites list");
            this.btnRemove.Location = new System.Drawing.Point(266, 13);
            this.btnRemove.Name = "btnRemove";
            this.helpProvider.SetShowHelp(this.btnRemove, true);
            this.btnRemove.Size = new System.Drawing.Size(69, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.TabStop = false;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // chkTray
            // 
            this.chkTray.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.chkTray, "");
            this.helpProvider.SetHelpString(this.chkTray, "If set, application is closed only when user select \"Exit\". [X] button makes the a" +
        "pplication reside in the tray area.");
            this.chkTray.Location = new System.Drawing.Point(19, 17);
            this.chkTray.Name = "chkTray";
            this.helpProvider.SetShowHelp(this.chkTray, true);
            this.chkTray.Size = new System.Drawing.Size(186, 17);
            this.chkTray.TabIndex = 0;
            this.chkTray.Text = "When closing, reside to tray area";
            this.chkTray.UseVisualStyleBackColor = true;
            // 
            // chkPasswordsMasked
            // 
            this.chkPasswordsMasked.AutoSize = true;
            this.chkPasswordsMasked.Checked = true;
            this.chkPasswordsMasked.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpProvider.SetHelpKeyword(this.chkPasswordsMasked, "");
            this.helpProvider.SetHelpString(this.chkPasswordsMasked, "All passwords will be masked, if set. If not, passwords will be always visible.");
            this.chkPasswordsMasked.Location = new System.Drawing.Point(19, 40);
            this.chkPasswordsMasked.Name = "chkPasswordsMasked";
            this.helpProvider.SetShowHelp(this.chkPasswordsMasked, true);
            this.chkPasswordsMasked.Size = new System.Drawing.Size(282, 17);
            this.chkPasswordsMasked.TabIndex = 1;
            this.chkPasswordsMasked.Text = "Mask Passwords (do not show passwords characters)";
            this.chkPasswordsMasked.UseVisualStyleBackColor = true;
            // 
            // chkBetaWarning
            // 
            this.chkBetaWarning.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.chkBetaWarning, "");
            this.helpProvider.SetHelpString(this.chkBetaWarning, "The initial dialog saying that this is beta software.");
            this.chkBetaWarning.Location = new System.Drawing.Point(19, 63);
            this.chkBetaWarning.Name = "chkBetaWarning";
            this.helpProvider.SetShowHelp(this.chkBetaWarning, true);
            this.chkBetaWarning.Size = new System.Drawing.Size(145, 17);
            this.chkBetaWarning.TabIndex = 3;
            this.chkBetaWarning.Text = "Show initial beta warning";
            this.chkBetaWarning.UseVisualStyleBackColor = true;
            // 
            // chkRemDrive
            // 
            this.chkRemDrive.AutoSize = true;
            this.helpProvider.SetHelpString(this.chkRemDrive, "If set, master password will be loaded from USB key");
            this.chkRemDrive.Location = new System.Drawing.Point(19, 86);
            this.chkRemDrive.Name = "chkRemDrive";
            this.helpProvider.SetShowHelp(this.chkRemDrive, true);
            this.chkRemDrive.Size = new System.Drawing.Size(250, 17);
            this.chkRemDrive.TabIndex = 4;
            this.chkRemDrive.Text = "Always use removable drive as password input";
            this.chkRemDrive.UseVisualStyleBackColor = true;
            // 
            // chkSystemLayout
            // 
            this.chkSystemLayout.AutoSize = true;
            this.helpProvider.SetHelpString(this.chkSystemLayout, "Use alternative toolbar layout");
            this.chkSystemLayout.Location = new System.Drawing.Point(19, 109);
            this.chkSystemLayout.Name = "chkSystemLayout";
            this.helpProvider.SetShowHelp(this.chkSystemLayout, true);
            this.chkSystemLayout.Size = new System.Drawing.Size(115, 17);
            this.chkSystemLayout.TabIndex = 6;
            this.chkSystemLayout.Text = "Use System layout";
            this.chkSystemLayout.UseVisualStyleBackColor = true;
            // 
            // chkAutorun
            // 
            this.chkAutorun.AutoSize = true;
            this.helpProvider.SetHelpString(this.chkAutorun, "If set, Paloma will be started at boot");
            this.chkAutorun.Location = new System.Drawing.Point(19, 132);
            this.chkAutorun.Name = "chkAutorun";
            this.helpProvider.SetShowHelp(this.chkAutorun, true);
            this.chkAutorun.Size = new System.Drawing.Size(65, 17);
            this.chkAutorun.TabIndex = 7;
            this.chkAutorun.Text = "Autorun";
            this.chkAutorun.UseVisualStyleBackColor = true;
            // 
            // chkClearClipboard
            // 
            this.chkClearClipboard.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.chkClearClipboard, "If set, clear clipboard on exit");
            this.chkClearClipboard.Location = new System.Drawing.Point(17, 43);
            this.chkClearClipboard.Name = "chkClearClipboard";
            this.helpProvider.SetShowHelp(this.chkClearClipboard, true);
            this.chkClearClipboard.Size = new System.Drawing.Size(133, 17);
            this.chkClearClipboard.TabIndex = 0;
            this.chkClearClipboard.Text = "Clear clipboard on exit";
            this.chkClearClipboard.UseVisualStyleBackColor = true;
            // 
            // chkEnableTimedClipboard
            // 
            this.chkEnableTimedClipboard.AutoSize = true;
            this.helpProvider.SetHelpKeyword(this.chkEnableTimedClipboard, "Clear clipboard after some time for security reasons");
            this.chkEnableTimedClipboard.Location = new System.Drawing.Point(17, 20);
            this.chkEnableTimedClipboard.Name = "chkEnableTimedClipboard";
            this.helpProvider.SetShowHelp(this.chkEnableTimedClipboard, true);
            this.chkEnableTimedClipboard.Size = new System.Drawing.Size(128, 17);
            this.chkEnableTimedClipboard.TabIndex = 1;
            this.chkEnableTimedClipboard.Text = "Clear clipboard every";
            this.chkEnableTimedClipboard.UseVisualStyleBackColor = true;
            // 
            // txtClipboardSecs
            // 
            this.helpProvider.SetHelpKeyword(this.txtClipboardSecs, "Number of seconds before clipboard cleaning");
            this.txtClipboardSecs.Location = new System.Drawing.Point(152, 18);
            this.txtClipboardSecs.MaxLength = 2;
            this.txtClipboardSecs.Name = "txtClipboardSecs";
            this.helpProvider.SetShowHelp(this.txtClipboardSecs, true);
            this.txtClipboardSecs.Size = new System.Drawing.Size(28, 21);
            this.txtClipboardSecs.TabIndex = 2;
            this.txtClipboardSecs.Text = "10";
            this.txtClipboardSecs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtClipboardSecs.Validating += new System.ComponentModel.CancelEventHandler(this.txtClipboardSecs_Validating);
            // 
            // txtDatabase
            // 
            this.helpProvider.SetHelpKeyword(this.txtDatabase, "The path of the current master passwords database");
            this.txtDatabase.Location = new System.Drawing.Point(15, 34);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtDatabase, true);
            this.txtDatabase.Size = new System.Drawing.Size(264, 21);
            this.txtDatabase.TabIndex = 0;
            // 
            // btnChoosePath
            // 
            this.btnChoosePath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpKeyword(this.btnChoosePath, "Move current master passwords database in another directory");
            this.btnChoosePath.Location = new System.Drawing.Point(285, 34);
            this.btnChoosePath.Name = "btnChoosePath";
            this.helpProvider.SetShowHelp(this.btnChoosePath, true);
            this.btnChoosePath.Size = new System.Drawing.Size(29, 23);
            this.btnChoosePath.TabIndex = 2;
            this.btnChoosePath.Text = "...";
            this.btnChoosePath.UseVisualStyleBackColor = true;
            this.btnChoosePath.Click += new System.EventHandler(this.btnChoosePath_Click);
            // 
            // cboEncryption
            // 
            this.cboEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEncryption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboEncryption.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cboEncryption, "The encryption method applied when a new master database passwords is created");
            this.cboEncryption.Location = new System.Drawing.Point(15, 96);
            this.cboEncryption.Name = "cboEncryption";
            this.helpProvider.SetShowHelp(this.cboEncryption, true);
            this.cboEncryption.Size = new System.Drawing.Size(299, 21);
            this.cboEncryption.TabIndex = 3;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // tabFavorites
            // 
            this.tabFavorites.Controls.Add(this.btnAddFavorite);
            this.tabFavorites.Controls.Add(this.btnRemove);
            this.tabFavorites.Controls.Add(this.lstFavorites);
            this.tabFavorites.ImageIndex = 2;
            this.tabFavorites.Location = new System.Drawing.Point(4, 23);
            this.tabFavorites.Name = "tabFavorites";
            this.tabFavorites.Size = new System.Drawing.Size(356, 188);
            this.tabFavorites.TabIndex = 3;
            this.tabFavorites.Text = "Favorites";
            this.tabFavorites.UseVisualStyleBackColor = true;
            // 
            // btnAddFavorite
            // 
            this.btnAddFavorite.Location = new System.Drawing.Point(266, 42);
            this.btnAddFavorite.Name = "btnAddFavorite";
            this.btnAddFavorite.Size = new System.Drawing.Size(69, 23);
            this.btnAddFavorite.TabIndex = 2;
            this.btnAddFavorite.Text = "Add";
            this.btnAddFavorite.UseVisualStyleBackColor = true;
            this.btnAddFavorite.Click += new System.EventHandler(this.btnAddFavorite_Click);
            // 
            // lstFavorites
            // 
            this.lstFavorites.FormattingEnabled = true;
            this.lstFavorites.Location = new System.Drawing.Point(14, 13);
            this.lstFavorites.Name = "lstFavorites";
            this.lstFavorites.Size = new System.Drawing.Size(238, 160);
            this.lstFavorites.TabIndex = 0;
            this.lstFavorites.SelectedIndexChanged += new System.EventHandler(this.lstFavorites_SelectedIndexChanged);
            // 
            // tabPreferences
            // 
            this.tabPreferences.Controls.Add(this.chkAutorun);
            this.tabPreferences.Controls.Add(this.chkSystemLayout);
            this.tabPreferences.Controls.Add(this.btnRestore);
            this.tabPreferences.Controls.Add(this.chkRemDrive);
            this.tabPreferences.Controls.Add(this.chkBetaWarning);
            this.tabPreferences.Controls.Add(this.btnResetToolbar);
            this.tabPreferences.Controls.Add(this.chkPasswordsMasked);
            this.tabPreferences.Controls.Add(this.chkTray);
            this.tabPreferences.ImageIndex = 3;
            this.tabPreferences.Location = new System.Drawing.Point(4, 23);
            this.tabPreferences.Name = "tabPreferences";
            this.tabPreferences.Padding = new System.Windows.Forms.Padding(3);
            this.tabPreferences.Size = new System.Drawing.Size(356, 188);
            this.tabPreferences.TabIndex = 1;
            this.tabPreferences.Text = "Preferences";
            this.tabPreferences.UseVisualStyleBackColor = true;
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(204, 118);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(137, 23);
            this.btnRestore.TabIndex = 5;
            this.btnRestore.Text = "Restore original settings";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnResetToolbar
            // 
            this.btnResetToolbar.Location = new System.Drawing.Point(204, 147);
            this.btnResetToolbar.Name = "btnResetToolbar";
            this.btnResetToolbar.Size = new System.Drawing.Size(137, 23);
            this.btnResetToolbar.TabIndex = 2;
            this.btnResetToolbar.Text = "Reset toolbar";
            this.btnResetToolbar.UseVisualStyleBackColor = true;
            this.btnResetToolbar.Click += new System.EventHandler(this.btnResetToolbar_Click);
            // 
            // tabClipboard
            // 
            this.tabClipboard.Controls.Add(this.label2);
            this.tabClipboard.Controls.Add(this.txtClipboardSecs);
            this.tabClipboard.Controls.Add(this.chkEnableTimedClipboard);
            this.tabClipboard.Controls.Add(this.chkClearClipboard);
            this.tabClipboard.ImageIndex = 1;
            this.tabClipboard.Location = new System.Drawing.Point(4, 23);
            this.tabClipboard.Name = "tabClipboard";
            this.tabClipboard.Size = new System.Drawing.Size(356, 188);
            this.tabClipboard.TabIndex = 2;
            this.tabClipboard.Text = "Clipboard";
            this.tabClipboard.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(186, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "seconds.";
            // 
            // tabPath
            // 
            this.tabPath.Controls.Add(this.label1);
            this.tabPath.Controls.Add(this.cboEncryption);
            this.tabPath.Controls.Add(this.btnChoosePath);
            this.tabPath.Controls.Add(this.lblPath);
            this.tabPath.Controls.Add(this.txtDatabase);
            this.tabPath.ImageIndex = 0;
            this.tabPath.Location = new System.Drawing.Point(4, 23);
            this.tabPath.Name = "tabPath";
            this.tabPath.Padding = new System.Windows.Forms.Padding(3);
            this.tabPath.Size = new System.Drawing.Size(356, 188);
            this.tabPath.TabIndex = 0;
            this.tabPath.Text = "Database";
            this.tabPath.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Default Encryption Method";
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(15, 18);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(78, 13);
            this.lblPath.TabIndex = 1;
            this.lblPath.Text = "Database Path";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPath);
            this.tabControl.Controls.Add(this.tabClipboard);
            this.tabControl.Controls.Add(this.tabPreferences);
            this.tabControl.Controls.Add(this.tabFavorites);
            this.tabControl.ImageList = this.imageList;
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(364, 215);
            this.tabControl.TabIndex = 0;
            // 
            // Options
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(389, 268);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.tabFavorites.ResumeLayout(false);
            this.tabPreferences.ResumeLayout(false);
            this.tabPreferences.PerformLayout();
            this.tabClipboard.ResumeLayout(false);
            this.tabClipboard.PerformLayout();
            this.tabPath.ResumeLayout(false);
            this.tabPath.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
