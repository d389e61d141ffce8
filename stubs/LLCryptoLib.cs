// Stand-in for the outside library LLCryptoLib: only the members Paloma and LiteActivate call.
// Twofish comes from Portable.BouncyCastle, Rijndael from the framework; both really encrypt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace LLCryptoLib
{
	[Flags]
	public enum HexStyle { Nibbled = 1, Lowercase = 2, Grouped = 4, SpacesDisabled = 8, Iso_8859_7 = 16 }

	public static class Hexer
	{
		/// <summary>Two hex digits a byte; Grouped puts a space after every four bytes unless SpacesDisabled.</summary>
		public static string BytesToHex(byte[] bytes, HexStyle style)
		{
			StringBuilder sb = new StringBuilder();
			string format = (style & HexStyle.Lowercase) != 0 ? "x2" : "X2";
			bool spaces = (style & HexStyle.Grouped) != 0 && (style & HexStyle.SpacesDisabled) == 0;
			for (int i = 0; i < bytes.Length; i++)
			{
				if (spaces && i > 0 && i % 4 == 0)
					sb.Append(' ');
				sb.Append(bytes[i].ToString(format));
			}
			return sb.ToString();
		}

		internal static byte[] HexToBytes(string hex)
		{
			hex = hex.Replace(" ", string.Empty);
			byte[] bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return bytes;
		}
	}

	[Serializable]
	public class LLCryptoLibException : Exception
	{
		public LLCryptoLibException(string message) : base(message) { }
		public LLCryptoLibException(string message, Exception inner) : base(message, inner) { }
	}

	/// <summary>Progress callback; every caller passes null.</summary>
	public class CallbackPoint { }
}

namespace LLCryptoLib.Crypto
{
	public enum SupportedStreamAlgorithms { Twofish, Rijndael }

	public enum SupportedTextAlgorithms { Rijndael, RijndaelCodePage }

	/// <summary>A stream cipher; ToString() is its name, stored with each encrypted file.</summary>
	public interface IStreamAlgorithm { }

	internal abstract class StreamAlgorithm : IStreamAlgorithm
	{
		private readonly string name;

		protected StreamAlgorithm(string name) { this.name = name; }

		/// <summary>CBC with PKCS7 padding; a wrong key fails on the padding.</summary>
		internal abstract byte[] Process(byte[] data, byte[] key, byte[] iv, bool encrypt);

		public override string ToString() { return name; }
	}

	internal class TwofishAlgorithm : StreamAlgorithm
	{
		internal TwofishAlgorithm() : base("Twofish") { }

		internal override byte[] Process(byte[] data, byte[] key, byte[] iv, bool encrypt)
		{
			PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new TwofishEngine()), new Pkcs7Padding());
			cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(key), iv));
			try
			{
				return cipher.DoFinal(data);
			}
			catch (CryptoException e)
			{
				throw new LLCryptoLibException("Twofish: " + e.Message, e);
			}
		}
	}

	internal class RijndaelAlgorithm : StreamAlgorithm
	{
		internal RijndaelAlgorithm() : base("Rijndael") { }

		internal override byte[] Process(byte[] data, byte[] key, byte[] iv, bool encrypt)
		{
			using (Rijndael r = Rijndael.Create())
			using (ICryptoTransform t = encrypt ? r.CreateEncryptor(key, iv) : r.CreateDecryptor(key, iv))
			{
				try
				{
					return t.TransformFinalBlock(data, 0, data.Length);
				}
				catch (CryptographicException e)
				{
					throw new LLCryptoLibException("Rijndael: " + e.Message, e);
				}
			}
		}
	}

	public static class StreamAlgorithmFactory
	{
		/// <summary>The available algorithms, Twofish first.</summary>
		public static IStreamAlgorithm[] GetAlgos()
		{
			return new IStreamAlgorithm[] { new TwofishAlgorithm(), new RijndaelAlgorithm() };
		}

		/// <summary>Null for a name no algorithm has.</summary>
		public static IStreamAlgorithm Create(string name)
		{
			foreach (IStreamAlgorithm algo in GetAlgos())
			{
				if (algo.ToString() == name)
					return algo;
			}
			return null;
		}

		public static IStreamAlgorithm Create(SupportedStreamAlgorithms algo)
		{
			return Create(algo.ToString());
		}
	}

	public class StreamCrypter
	{
		private static readonly byte[] Salt = Encoding.ASCII.GetBytes("LLCryptoLib.StreamCrypter");
		private readonly StreamAlgorithm algo;
		private byte[] key;
		private byte[] iv;

		public StreamCrypter(IStreamAlgorithm algorithm)
		{
			algo = (StreamAlgorithm)algorithm;
		}

		public void GenerateKeys(string password)
		{
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, Salt, 1000))
			{
				key = kdf.GetBytes(32);
				iv = kdf.GetBytes(16);
			}
		}

		public void EncryptDecrypt(string inPath, string outPath, bool encrypt, CallbackPoint cbp)
		{
			File.WriteAllBytes(outPath, MemoryEncryptDecrypt(inPath, encrypt, cbp));
		}

		public byte[] MemoryEncryptDecrypt(string path, bool encrypt, CallbackPoint cbp)
		{
			if (key == null)
				throw new LLCryptoLibException("StreamCrypter: GenerateKeys was not called");
			return algo.Process(File.ReadAllBytes(path), key, iv, encrypt);
		}
	}

	/// <summary>
	/// Appends a name to a file: payload, UTF-8 name, its length (4 bytes), then a marker.
	/// </summary>
	public class MetaBinary
	{
		private static readonly byte[] Marker = Encoding.ASCII.GetBytes("LLMETA01");
		private readonly string path;

		public MetaBinary(string path)
		{
			this.path = path;
		}

		public void AddMetaBinary(string name)
		{
			byte[] nameBytes = Encoding.UTF8.GetBytes(name);
			using (FileStream fs = new FileStream(path, FileMode.Append))
			{
				fs.Write(nameBytes, 0, nameBytes.Length);
				fs.Write(BitConverter.GetBytes(nameBytes.Length), 0, 4);
				fs.Write(Marker, 0, Marker.Length);
			}
		}

		/// <summary>The name appended to the file, or null when it has none.</summary>
		public string Metadata
		{
			get
			{
				int payload;
				byte[] data = Read(out payload);
				if (data == null)
					return null;
				return Encoding.UTF8.GetString(data, payload, data.Length - payload - 4 - Marker.Length);
			}
		}

		/// <summary>Writes the payload without the name to a new file in dir and returns its path.</summary>
		public string RestoreOriginal(string dir, string ext)
		{
			int payload;
			byte[] data = Read(out payload);
			if (data == null)
			{
				data = File.ReadAllBytes(path);
				payload = data.Length;
			}
			string target = Path.Combine(dir, Path.GetFileNameWithoutExtension(path) + "_" + Guid.NewGuid().ToString("N") + "." + ext);
			using (FileStream fs = new FileStream(target, FileMode.CreateNew))
			{
				fs.Write(data, 0, payload);
			}
			return target;
		}

		private byte[] Read(out int payload)
		{
			payload = 0;
			if (!File.Exists(path))
				return null;
			byte[] data = File.ReadAllBytes(path);
			int tail = data.Length - Marker.Length;
			if (tail < 4)
				return null;
			for (int i = 0; i < Marker.Length; i++)
			{
				if (data[tail + i] != Marker[i])
					return null;
			}
			int length = BitConverter.ToInt32(data, tail - 4);
			payload = tail - 4 - length;
			return (length < 0 || payload < 0) ? null : data;
		}
	}

	public class TextAlgorithmParameters
	{
		internal readonly int Strength;
		internal readonly string Password;

		public TextAlgorithmParameters(int strength, string password)
		{
			Strength = strength;
			Password = password;
		}
	}

	public static class TextCrypterFactory
	{
		public static TextCrypter Create(SupportedTextAlgorithms algo, TextAlgorithmParameters parameters)
		{
			return new TextCrypter(parameters == null ? null : parameters.Password);
		}
	}

	/// <summary>
	/// Rijndael on text with a key and IV derived from the password alone, so the same text
	/// always gives the same result; without parameters a built-in password is used.
	/// </summary>
	public class TextCrypter
	{
		private readonly byte[] key;
		private readonly byte[] iv;

		internal TextCrypter(string password)
		{
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password ?? "LLCryptoLib.TextCrypter", Encoding.ASCII.GetBytes("LLCryptoLib.TextCrypter"), 1000))
			{
				key = kdf.GetBytes(32);
				iv = kdf.GetBytes(16);
			}
		}

		/// <summary>Base64 of the cipher text when encrypting; the plain text back when decrypting.</summary>
		public string TextEncryptDecrypt(string text, bool encrypt)
		{
			if (encrypt)
				return Convert.ToBase64String(Process(Encoding.UTF8.GetBytes(text), true));
			return Encoding.UTF8.GetString(Process(Convert.FromBase64String(text), false));
		}

		/// <summary>As TextEncryptDecrypt with hex for the cipher text; "Error: ..." when it fails.</summary>
		public string HexEncryptDecrypt(string text, bool encrypt, HexStyle style)
		{
			try
			{
				if (encrypt)
					return Hexer.BytesToHex(Process(Encoding.UTF8.GetBytes(text), true), style);
				return Encoding.UTF8.GetString(Process(Hexer.HexToBytes(text), false));
			}
			catch (Exception e)
			{
				return "Error: " + e.Message;
			}
		}

		private byte[] Process(byte[] data, bool encrypt)
		{
			return new RijndaelAlgorithm().Process(data, key, iv, encrypt);
		}
	}
}

namespace LLCryptoLib.Hash
{
	public enum AvailableHash { MD5 }

	public class Hash
	{
		private HashAlgorithm algorithm = MD5.Create();

		public void SetAlgorithm(AvailableHash hash)
		{
			algorithm = MD5.Create();
		}

		/// <summary>The file's hash as lowercase hex.</summary>
		public string ComputeHashFile(string path)
		{
			using (FileStream fs = File.OpenRead(path))
			{
				return Hexer.BytesToHex(algorithm.ComputeHash(fs), HexStyle.Lowercase);
			}
		}
	}
}
