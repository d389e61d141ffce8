using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Paloma;
using Xunit;

// The tests share the registry, the settings and the clipboard.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Remembers the values of registry keys and puts them back when disposed.
	/// </summary>
	class RegistrySnapshot : IDisposable
	{
		readonly List<KeyValuePair<RegistryKey, string>> keys = new List<KeyValuePair<RegistryKey, string>>();
		readonly List<Dictionary<string, object>> values = new List<Dictionary<string, object>>();

		public RegistrySnapshot Add(RegistryKey hive, string path)
		{
			Dictionary<string, object> saved = new Dictionary<string, object>();
			using (RegistryKey k = hive.OpenSubKey(path))
				if (k != null)
					foreach (string name in k.GetValueNames())
						saved[name] = k.GetValue(name);
			keys.Add(new KeyValuePair<RegistryKey, string>(hive, path));
			values.Add(saved);
			return this;
		}

		public void Dispose()
		{
			for (int i = 0; i < keys.Count; i++)
				using (RegistryKey k = keys[i].Key.CreateSubKey(keys[i].Value))
				{
					foreach (string name in k.GetValueNames())
						if (!values[i].ContainsKey(name))
							k.DeleteValue(name);
					foreach (KeyValuePair<string, object> v in values[i])
						k.SetValue(v.Key, v.Value);
				}
		}
	}

	static class FormControls
	{
		/// <summary>
		/// A form's control by its designer name, as a user reaches it.
		/// </summary>
		public static T Named<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}
	}

	/// <summary>
	/// Points Paloma's database folder at a new temporary folder for one test.
	/// </summary>
	class TempDatabase : IDisposable
	{
		public const string PASSWORD = "master-1";
		readonly RegistrySnapshot registry = new RegistrySnapshot().Add(Registry.CurrentUser, @"SOFTWARE\GarreZa Software\Paloma");
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "paloma-test-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The test host runs from the SDK's folder, which has no IconPack folder: the pack is
		/// read from the copy beside the tests, through IconPack's own loader.
		/// </summary>
		static TempDatabase()
		{
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			object pack = FormatterServices.GetUninitializedObject(typeof(IconPack));
			typeof(IconPack).GetField("currentImageList16", flags).SetValue(pack, new ImageList());
			typeof(IconPack).GetField("currentImageList48", flags).SetValue(pack, new ImageList());
			typeof(IconPack).GetMethod("LoadIconPack", flags).Invoke(pack,
				new object[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IconPack", "IconPack.resx") });
			typeof(IconPack).GetField("iconPackInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, pack);
		}

		public TempDatabase()
		{
			Directory.CreateDirectory(Dir);
			new Paloma.RegistryOptions().DatabasePath = Dir;
		}

		/// <summary>
		/// Makes an empty database as the new-database wizard does and loads it into a tree.
		/// </summary>
		public Passwords Create(TreeView tv, string algorithm = "Twofish")
		{
			string xml = Path.Combine(Dir, "Passwords.xml");
			Assert.True(Passwords.SaveNewXmlDB(xml));
			Passwords db = new Passwords();
			Assert.True(db.EncryptDB(xml, PASSWORD, LLCryptoLib.Crypto.StreamAlgorithmFactory.Create(algorithm)));
			Assert.True(db.Load(tv, PASSWORD));
			return db;
		}

		public static TreeNode Entry(string name, string user, string password, string url, string note, int icon = -1)
		{
			TreeNode node = new TreeNode(name);
			node.Tag = new ItemPassword(new PasswordFields(name, user, password, url, note, icon));
			node.ImageIndex = 3;
			return node;
		}

		public static TreeNode Group(string name, params TreeNode[] children)
		{
			TreeNode node = new TreeNode(name);
			node.ImageIndex = 1;
			node.Nodes.AddRange(children);
			return node;
		}

		public void Dispose()
		{
			registry.Dispose();
			Directory.Delete(Dir, true);
		}
	}
}
