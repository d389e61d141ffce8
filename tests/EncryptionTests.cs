/*
 * Checks EncryptFiler's round trip with the right and wrong passwords. It also checks that a
 * database keeps the algorithm it was created with, even when the setting names another.
 */
using System.IO;
using System.Windows.Forms;
using LLCryptoLib.Crypto;
using Paloma;
using Xunit;

namespace Tests
{
	public class EncryptionTests
	{
		[Fact]
		public void SavedFileComesBackOnlyWithItsPassword()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				string xml = Path.Combine(temp.Dir, "Passwords.xml");
				Passwords.SaveNewXmlDB(xml);
				string text = File.ReadAllText(xml);

				Assert.True(EncryptFiler.SaveToCrypto(xml, "right", StreamAlgorithmFactory.Create("Twofish")));
				string encrypted = Path.Combine(temp.Dir, "Passwords.neb");
				// SaveToCrypto writes Passwords.neb beside the XML and removes the plain file.
				Assert.False(File.Exists(xml));
				Assert.DoesNotContain("passwordgroup", File.ReadAllText(encrypted));

				Assert.Equal(text.TrimStart('\uFEFF'), EncryptFiler.LoadFromCrypto(encrypted, "right"));
				// ErrorMessage is static, so it is cleared first to show that this failed load is
				// what set it.
				EncryptFiler.ErrorMessage = string.Empty;
				Assert.Null(EncryptFiler.LoadFromCrypto(encrypted, "wrong"));
				Assert.Contains("decrypt", EncryptFiler.ErrorMessage);
				// A file without the algorithm's name is read with the configured one.
				string bare = new MetaBinary(encrypted).RestoreOriginal(temp.Dir, "neb");
				Assert.Equal(text.TrimStart('\uFEFF'), EncryptFiler.LoadFromCrypto(bare, "right"));
				File.Delete(bare);
				// With the restored copy deleted, only the .neb file is left in the folder.
				Assert.Single(Directory.GetFiles(temp.Dir));
			}
		}

		[Fact]
		public void DatabaseKeepsItsOwnAlgorithm()
		{
			using (TempDatabase temp = new TempDatabase())
			{
				Assert.Equal("Twofish", Paloma.Properties.Settings.Default.EncryptionMethod);
				TreeView tv = new TreeView();
				Passwords db = temp.Create(tv, "Rijndael");
				Assert.Equal("Rijndael", Passwords.Encryption.ToString());

				tv.Nodes[0].Nodes.Add(TempDatabase.Entry("mail", "me", "pw", null, null));
				Assert.True(db.Save(tv));
				// The saved file's metadata names Rijndael, not the Twofish default, and a fresh
				// Passwords still loads it.
				Assert.Equal("Rijndael", new MetaBinary(Passwords.DatabaseFile.FullName).Metadata);
				Assert.True(new Passwords().Load(new TreeView(), TempDatabase.PASSWORD));
			}
		}
	}
}
