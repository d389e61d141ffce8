/*
 * Exercises the encrypted password database through Passwords, each test inside its own
 * TempDatabase folder. A new database loads into a TreeView and a ListView, and masking follows
 * the MaskPasswords setting. A save that can't write its file fails. A wrong password leaves the
 * tree as it was, and neither a wrong password nor a broken document keeps the password. Icon
 * indexes past the pack are replaced on load.
 */
using System.IO;
using System.Windows.Forms;
using Paloma;
using Paloma.Properties;
using Xunit;

namespace Tests
{
	public class DatabaseTests
	{
		[Fact]
		public void NewDatabaseLoadsIntoTreeAndList()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				TreeView tv = new TreeView();
				Passwords db = temp.Create(tv);
				Assert.Equal("Passwords", tv.Nodes[0].Text);
				// Once the database is encrypted, no plain XML is left in the folder.
				Assert.Empty(Directory.GetFiles(temp.Dir, "*.xml"));
				tv.Nodes[0].Nodes.Add(TempDatabase.Group("Mail", TempDatabase.Entry("Work", "me", "pw1", null, "n")));
				Assert.True(db.Save(tv));

				TreeView tv2 = new TreeView();
				ListView lv = new ListView();
				Passwords again = new Passwords();
				Assert.True(again.Load(tv2, TempDatabase.PASSWORD));
				Assert.Equal("Work", tv2.Nodes[0].Nodes[0].Nodes[0].Text);
				// One group and one entry give a count of 1, so groups are not counted.
				Assert.Equal(1, TreeViewTraverser.Reference.GetPasswordsCount(tv2));
				bool mask = Settings.Default.MaskPasswords;
				try
				{
					Settings.Default.MaskPasswords = true;
					Assert.True(again.Load(lv, TempDatabase.PASSWORD));
					// The mask is twelve asterisks for the three-letter "pw1", so its length
					// doesn't follow the password's.
					Assert.Equal("************", lv.Items[0].SubItems[2].Text);
					// Cleared so that Items[0] must come from the unmasked load.
					lv.Items.Clear();
					Settings.Default.MaskPasswords = false;
					Assert.True(again.Load(lv, TempDatabase.PASSWORD));
					Assert.Equal(new[] { "Work", "me", "pw1" }, new[] { lv.Items[0].Text, lv.Items[0].SubItems[1].Text, lv.Items[0].SubItems[2].Text });
				}
				finally
				{
					Settings.Default.MaskPasswords = mask;
				}
				// The plain file can't be written: the save fails.
				Directory.CreateDirectory(Path.Combine(temp.Dir, "Passwords.xml"));
				Assert.False(db.Save(tv));
			}
		}

		[Fact]
		public void WrongPasswordLeavesTheTreeAsItWas()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				TreeView tv = new TreeView();
				temp.Create(tv);
				tv.Nodes[0].Nodes.Add(TempDatabase.Group("kept"));
				Passwords other = new Passwords();
				Assert.False(other.Load(tv, "wrong"));
				Assert.Contains("decrypt", other.Message);
				Assert.Null(other.Password);
				Assert.Equal("kept", tv.Nodes[0].Nodes[0].Text);
				// A file that decrypts to a broken document keeps no password either.
				string xml = Path.Combine(temp.Dir, "Passwords.xml");
				// The truncated XML is encrypted with the right password, so decryption succeeds
				// and only the document itself is broken.
				File.WriteAllText(xml, "<?xml version=\"1.0\"?><paloma>");
				Assert.True(EncryptFiler.SaveToCrypto(xml, TempDatabase.PASSWORD));
				Assert.False(other.Load(tv, TempDatabase.PASSWORD));
				Assert.Null(other.Password);
			}
		}

		[Fact]
		public void IconPastTheLastOneGetsTheDefault()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				TreeView tv = new TreeView();
				Passwords db = temp.Create(tv);
				int count = IconPack.Reference.Count;
				tv.Nodes[0].Nodes.Add(TempDatabase.Entry("last", "u", "p", null, null, count - 1));
				// An icon equal to Count is one past the last valid index, count - 1. After
				// reloading, it becomes ICON_DOCUMENT, while the last valid one is kept.
				tv.Nodes[0].Nodes.Add(TempDatabase.Entry("past", "u", "p", null, null, count));
				Assert.True(db.Save(tv));
				TreeView tv2 = new TreeView();
				Assert.True(new Passwords().Load(tv2, TempDatabase.PASSWORD));
				Assert.Equal(count - 1, tv2.Nodes[0].Nodes[0].ImageIndex);
				Assert.Equal(IconPack.ICON_DOCUMENT, tv2.Nodes[0].Nodes[1].ImageIndex);
			}
		}
	}
}
