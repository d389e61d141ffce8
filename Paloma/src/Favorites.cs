using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Paloma
{
	/// <summary>
	/// The passwords the user marked as favorites, kept in a file in the user's application data
	/// folder between runs.
	/// </summary>
	[Serializable]
	internal class Favorites
	{
		private List<ItemPassword> _passwords = new List<ItemPassword>();

		internal List<ItemPassword> Passwords
		{
			get { return this._passwords; }
		}

		private static string FilePath
		{
			get { return Path.Combine(Application.UserAppDataPath, "Favorites.bin"); }
		}

		/// <summary>
		/// Reads the stored favorites; an empty list when there are none or the file is unreadable.
		/// </summary>
		internal static Favorites DeSerialize()
		{
			try
			{
				using (FileStream fs = new FileStream(FilePath, FileMode.Open))
				{
					return (Favorites)new BinaryFormatter().Deserialize(fs);
				}
			}
			catch (Exception ex) when (ex is IOException || ex is SerializationException || ex is InvalidCastException)
			{
				return new Favorites();
			}
		}

		internal void Serialize()
		{
			using (FileStream fs = new FileStream(FilePath, FileMode.Create))
			{
				new BinaryFormatter().Serialize(fs, this);
			}
		}
	}
}
