/*
 * Round-trips a tree through save and load and checks the backup kept by each save. It then checks
 * the random password generator and its hash.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Paloma;
using Xunit;

namespace Tests
{
	public class EditTests
	{
		[Fact]
		public void SaveThenLoadKeepsGroupsAndEntries()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				TreeView tv = new TreeView();
				Passwords db = temp.Create(tv);
				// The entry is built with a URL that is then set to null, so a cleared URL must
				// come back as null.
				TreeNode cleared = TempDatabase.Entry("cleared", "u", "p", "http://old.example.com/", null);
				((ItemPassword)cleared.Tag).PasswordDetails.Url = null;
				tv.Nodes[0].Text = "Renamed";
				// The group name and the password hold &, <, > and a quote, which the saved XML
				// must escape for them to return unchanged.
				tv.Nodes[0].Nodes.Add(TempDatabase.Group("Web & <mail>",
					TempDatabase.Entry("mail", "me", "s3<c>&\"t", "http://mail.example.com/in", "my note", 5),
					TempDatabase.Group("empty"), cleared));
				Assert.True(db.Save(tv));

				TreeView tv2 = new TreeView();
				Assert.True(new Passwords().Load(tv2, TempDatabase.PASSWORD));
				TreeNode web = tv2.Nodes[0].Nodes[0];
				Assert.Equal(new[] { "Renamed", "Web & <mail>" }, new[] { tv2.Nodes[0].Text, web.Text });
				Assert.Equal(new[] { "mail", "empty", "cleared" }, web.Nodes.Cast<TreeNode>().Select(n => n.Text));
				// Groups carry no Tag; only entries hold an ItemPassword.
				Assert.Null(web.Nodes[1].Tag);
				PasswordFields pf = ((ItemPassword)web.Nodes[0].Tag).PasswordDetails;
				Assert.Equal(new object[] { "mail", "me", "s3<c>&\"t", "http://mail.example.com/in", "my note", 5, DateTime.Today },
					new object[] { pf.Id, pf.Username, pf.Password, pf.Url.AbsoluteUri, pf.Note, pf.Icon, pf.Date });
				// Load sets ImageIndex from the saved icon, 5, replacing the 3 that Entry gives
				// every node.
				Assert.Equal(5, web.Nodes[0].ImageIndex);
				Assert.Null(((ItemPassword)web.Nodes[2].Tag).PasswordDetails.Url);
			}
		}

		[Fact]
		public void SaveKeepsThePreviousFileAndRevertBringsItBack()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				TreeView tv = new TreeView();
				Passwords db = temp.Create(tv);
				tv.Nodes[0].Nodes.Add(TempDatabase.Entry("first", "u", "p", null, null));
				Assert.True(db.Save(tv));
				tv.Nodes[0].Nodes.Add(TempDatabase.Entry("second", "u", "p", null, null));
				Assert.True(db.Save(tv));
				Assert.True(File.Exists(Passwords.DatabaseFile.FullName + ".old"));

				// After two saves, the .old file holds the first save's tree, so reverting brings
				// back only "first".
				Passwords.RevertToOldPasswordsFile();
				TreeView tv2 = new TreeView();
				Assert.True(new Passwords().Load(tv2, TempDatabase.PASSWORD));
				Assert.Equal(new[] { "first" }, tv2.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		[Fact]
		public void GeneratorFollowsLengthAndCharacterSets()
		{
			RandomPasswordGenerator generator = new RandomPasswordGenerator();
			generator.SetCharacterSet(false, true, false);
			string digits = generator.Password(20);
			Assert.Equal(20, digits.Length);
			// With only the second flag set, every character is a digit. The third flag alone
			// gives no letters or digits, and all flags off gives only letters and digits.
			Assert.True(digits.All(char.IsDigit));

			generator.SetCharacterSet(false, false, true);
			Assert.True(generator.Password(30).All(c => !char.IsLetterOrDigit(c)));

			generator.SetCharacterSet(false, false, false);
			Assert.True(generator.Password(30).All(char.IsLetterOrDigit));

			string hash = RandomPasswordGenerator.Hash("pass phrase");
			Assert.Equal(hash, RandomPasswordGenerator.Hash("pass phrase"));
			Assert.NotEqual(hash, RandomPasswordGenerator.Hash("pass phrasE"));
			// 96 lowercase hex digits are 48 bytes. The hash repeats for the same input, and
			// changing one letter's case changes it.
			Assert.Matches("^[0-9a-f]{96}$", hash);
		}
	}
}
