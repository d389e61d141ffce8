/*
 * Checks searching the tree by field. It also checks that favorites written to their file are read
 * back by a new Passwords, and that the timed clipboard clears itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Paloma;
using Xunit;

namespace Tests
{
	public class FindTests
	{
		/// <summary>
		/// Builds a root group holding three entries and an empty group, and returns the names of
		/// the entries that match example in the chosen field, in tree order.
		/// </summary>
		static List<string> Find(FindWhat what, string example, bool ignoreCase)
		{
			TreeView tv = new TreeView();
			tv.Nodes.Add(TempDatabase.Group("root",
				TempDatabase.Entry("a", "alice", "Secret1", "http://mail.example.com/login", "first note"),
				TempDatabase.Group("empty"),
				TempDatabase.Entry("b", "bob", "pw2", null, "Bank PIN here"),
				TempDatabase.Entry("c", "carol", "pw3", "http://shop.test/path", "Remember the milk")));
			return TreeViewTraverser.Reference.FindLeavesByExample(tv, what, example, ignoreCase).Select(n => n.Text).ToList();
		}

		[Fact]
		public void FindsByEachField()
		{
			Assert.Equal(new[] { "a" }, Find(FindWhat.Username, "ALICE", true));
			Assert.Empty(Find(FindWhat.Username, "ALICE", false));
			Assert.Equal(new[] { "b" }, Find(FindWhat.Password, "pw2", false));
			Assert.Equal(new[] { "b" }, Find(FindWhat.Anything, "bob", false));
			// Anything also searches URLs: "Example" matches only a's mail.example.com host, and
			// "path" matches only c's URL path.
			Assert.Equal(new[] { "a" }, Find(FindWhat.Anything, "Example", true));
			Assert.Equal(new[] { "c" }, Find(FindWhat.Anything, "path", false));
			Assert.Equal(new[] { "c" }, Find(FindWhat.Anything, "milk", false));
			// Notes are searched too: "bank" finds "Bank PIN here" only when case is ignored.
			Assert.Equal(new[] { "b" }, Find(FindWhat.Anything, "bank", true));
			Assert.Empty(Find(FindWhat.Anything, "bank", false));
		}

		[Fact]
		public void FavoritesSurviveARestart()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			// The favorites file belongs to the user, so its bytes are kept and put back
			// afterwards, or the file is deleted if there was none.
			string file = Path.Combine(Application.UserAppDataPath, "Favorites.bin");
			byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				Favorites favorites = Favorites.DeSerialize();
				favorites.Passwords.Clear();
				favorites.Passwords.Add(new ItemPassword(new PasswordFields("mail", "me", "s3cret", null, null)));
				favorites.Serialize();

				ItemPassword back = new Passwords().FavoritePasswords.Passwords.Single();
				Assert.Equal(new[] { "mail", "s3cret" }, new[] { back.Name, back.PasswordDetails.Password });
			}
			finally
			{
				if (before == null)
					File.Delete(file);
				else
					File.WriteAllBytes(file, before);
			}
		}

		[Fact]
		public void TimedClipboardEmptiesAfterItsDelay()
		{
			TimedClipboard.CreateTimedClipboard(300).Copy("copied");
			Assert.Equal("copied", Clipboard.GetText());
			DateTime end = DateTime.Now.AddSeconds(5);
			// Polls every 50 ms for up to five seconds, pumping messages each time. A late clear
			// still passes, and one that never comes fails at the check below.
			while (Clipboard.GetText().Length > 0 && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Assert.Equal(string.Empty, Clipboard.GetText());
		}
	}
}
