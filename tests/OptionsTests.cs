/*
 * Checks the Options form. SyncOptions writes every setting from its controls, and a reopened form
 * shows them again. Default settings survive a first save made without user.config. Moving the
 * database folder copies the file, and SetAutorun writes and removes the Run value. OpenOptions
 * gives each test an Options form over a bare main window.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Paloma;
using Paloma.Forms;
using Paloma.Properties;
using Xunit;

namespace Tests
{
	public class OptionsTests
	{
		/// <summary>
		/// Options only reads the main window's open passwords; the window itself would start
		/// with the licence check, so it is made without its constructor.
		/// </summary>
		static Options OpenOptions()
		{
			PalomaMainForm main = (PalomaMainForm)FormatterServices.GetUninitializedObject(typeof(PalomaMainForm));
			// The form's constructor never ran, so its finalizer is suppressed rather than left to
			// run on it.
			GC.SuppressFinalize(main);
			main.system = new PalomaSystem();
			main.system.CurrentPasswords = new Passwords();
			return new Options(main);
		}

		[Fact]
		public void EverySettingSurvivesSyncAndInit()
		{
			// TempDatabase puts Paloma's registry key back afterwards.
			using (new TempDatabase())
			{
				Settings s = Settings.Default;
				try
				{
					s.ToTrayOnClose = true;
					s.EncryptionMethod = "Rijndael";
					s.MaskPasswords = false;
					s.ClearClipOnExit = true;
					s.EnableTimerClipboard = true;
					s.ClipboardSecs = 25;
					s.ShowBetaWarning = true;
					s.UseRemDrive = true;
					s.UseSystemLayout = true;
					// The form opens after the settings are set, so SyncOptions writes back those
					// same values. Reload then rereads them from the saved file, and Autorun,
					// never set, is expected to stay false.
					using (Options options = OpenOptions())
						options.SyncOptions();
					s.Reload();
					Assert.Equal(new object[] { true, "Rijndael", false, true, true, 25, true, true, true, false },
						new object[] { s.ToTrayOnClose, s.EncryptionMethod, s.MaskPasswords, s.ClearClipOnExit, s.EnableTimerClipboard,
							s.ClipboardSecs, s.ShowBetaWarning, s.UseRemDrive, s.UseSystemLayout, s.Autorun });
					using (Options options = OpenOptions())
					{
						Assert.Equal("Rijndael", FormControls.Named<ComboBox>(options, "cboEncryption").SelectedItem.ToString());
						Assert.Equal("25", FormControls.Named<TextBox>(options, "txtClipboardSecs").Text);
						Assert.False(FormControls.Named<CheckBox>(options, "chkPasswordsMasked").Checked);
					}
				}
				finally
				{
					// Reset and Save put the defaults back on disk, so other tests see
					// EncryptionMethod at Twofish.
					s.Reset();
					s.Save();
				}
			}
		}

		[Fact]
		public void SettingsAtTheirDefaultSurviveTheFirstSave()
		{
			Settings s = Settings.Default;
			// The first start has no user.config: every setting is at its default when the new
			// database's UseRemDrive is saved. Mono's provider knows where the file is.
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			object provider = typeof(LocalFileSettingsProvider).GetField("impl", flags).GetValue(s.Providers["LocalFileSettingsProvider"]);
			// Deleting the user config file and reloading puts every setting at its default before
			// UseRemDrive alone is saved. EncryptionMethod must still read Twofish afterwards.
			File.Delete(((ExeConfigurationFileMap)provider.GetType().GetField("exeMapCurrent", flags).GetValue(provider)).LocalUserConfigFilename);
			s.Reload();
			s.UseRemDrive = false;
			s.Save();
			s.Reload();
			Assert.Equal("Twofish", s.EncryptionMethod);
		}

		[Fact]
		public void MovingTheDatabaseFolderCopiesTheFile()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				temp.Create(new TreeView());
				string moved = Path.Combine(temp.Dir, "moved");
				Directory.CreateDirectory(moved);
				using (Options options = OpenOptions())
				{
					FormControls.Named<TextBox>(options, "txtDatabase").Text = moved;
					options.SyncOptions();
					MethodInfo move = typeof(Options).GetMethod("MovePasswordsFile", BindingFlags.NonPublic | BindingFlags.Static);
					// MovePasswordsFile is given the old folder, after SyncOptions has stored the
					// new path from txtDatabase. The database must then load from moved with the
					// same password.
					Assert.True((bool)move.Invoke(null, new object[] { temp.Dir }));
				}
				Assert.Equal(moved, new Paloma.RegistryOptions().DatabasePath);
				Assert.Equal(Path.Combine(moved, "Passwords.neb"), Passwords.DatabaseFile.FullName);
				Assert.True(new Passwords().Load(new TreeView(), TempDatabase.PASSWORD));
			}
		}

		[Fact]
		public void AutorunWritesAndRemovesTheRunValue()
		{
			const string RUN = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
			using (new RegistrySnapshot().Add(Registry.CurrentUser, RUN))
			{
				Options.SetAutorun(true);
				// The Run value is the quoted executable path followed by quiet. Turning autorun
				// off removes it, and the snapshot restores the key either way.
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey(RUN))
					Assert.Equal("\"" + Application.ExecutablePath + "\" quiet", k.GetValue("Paloma"));
				Options.SetAutorun(false);
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey(RUN))
					Assert.Null(k.GetValue("Paloma"));
			}
		}
	}
}
