/*
 * Turns a plain file into an encrypted sibling file, and turns such encrypted files back into XML
 * strings. Saving encrypts the file, checks the result by decrypting it to a temporary file and
 * comparing MD5 hashes with the original, deletes the original, then appends the algorithm's name
 * as MetaBinary metadata. Loading uses that metadata to rebuild the algorithm, or falls back to
 * the configured default. It then decrypts a restored ".bin" copy in memory and accepts the text
 * only if it starts with an XML declaration. Failures show up as null or false results plus the
 * shared static ErrorMessage.
 */
using System;
using System.Text;
using LLCryptoLib.Crypto;
using System.IO;
using LLCryptoLib;
using AxsUtils;
using LLCryptoLib.Hash;

namespace Paloma
{
	/// <summary>
	/// EncryptFiler is a helper class that takes XML strings and 
	/// encrypts them and saves them to file. Or takes encrypted 
	/// (previously saved) files and decrypts them to strings.
	/// </summary>
	public static class EncryptFiler
	{
		#region Properties
		/// <summary>
		/// Holds the last failure text from any method here. Nothing clears it after a successful
		/// call, so read it only right after a null or false result.
		/// </summary>
		public static string ErrorMessage
		{
			get { return errMsg; }
			set { errMsg = value; }
		}
		#endregion

		#region Loading
		/// <summary>
		/// Returns the decrypted XML. It returns null with ErrorMessage set when decryption yields
		/// nothing, or yields text that is not XML, which is taken as a wrong password.
		/// </summary>
		public static string LoadFromCrypto(string pathToCryptoFile, string password)
		{
			string decrypted = null;
			IStreamAlgorithm algorithm = null;

			// Check to see what is the proper encryption method / copy the original cryptod file
			MetaBinary mb = new MetaBinary(pathToCryptoFile);
			string metadata = mb.Metadata;
			// The payload, without the metadata when there is any, is copied out to a ".bin" file
			// in the same directory; that copy is what gets decrypted and then deleted.
			string copiedCryptoFile = mb.RestoreOriginal(Path.GetDirectoryName(pathToCryptoFile), "bin");

			if (metadata != null)
			{
				algorithm = GetEncryptionAlgo(metadata);
			}
			// Covers files without metadata and metadata that the factory maps to null.
			if (algorithm == null)
				algorithm = GetEncryptionAlgo();

			// Decrypt the file and return it
			string xmlFromCrypto = Decrypt(copiedCryptoFile, algorithm, password, null);

			if (xmlFromCrypto != null) {
				if (IsXML(xmlFromCrypto))
					decrypted = xmlFromCrypto;
				else
					ErrorMessage = String.Format(@"Can't decrypt {0}. Wrong password?", pathToCryptoFile);
			}
			else {
				ErrorMessage = String.Format(@"Can't decrypt {0}. Wrong decrpytion.", pathToCryptoFile);
			}

			// Runs whether or not decryption worked, so the temporary ".bin" copy is always
			// removed here.
			File.Delete(copiedCryptoFile);

			return decrypted;
		}
		#endregion

		#region Saving	
		public static bool SaveToCrypto(string pathToCleanFile, string password)
		{
			return SaveToCrypto(pathToCleanFile, password, GetEncryptionAlgo());
		}

		/// <summary>
		/// The metadata is written after Encrypt whatever its outcome, so the returned flag is the
		/// only sign of failure. LoadFromCrypto later passes this ToString() text back to
		/// GetEncryptionAlgo.
		/// </summary>
		public static bool SaveToCrypto(string pathToCleanFile, string password, IStreamAlgorithm algo)
		{
			bool result = true;
			// Encrpyt the file
			if (!Encrypt(pathToCleanFile, algo, password, null))
				result = false;

			// Make sure to add meta data for encryption type
			MetaBinary mb = new MetaBinary(GetFilePath(pathToCleanFile, true));
			mb.AddMetaBinary(algo.ToString());
			return result;
		}

		private static bool IsXML(string xmlString)
		{
			bool result = false;
			// This is an exact, case-sensitive prefix test, so a document with leading whitespace
			// fails.
			if (xmlString.StartsWith(@"<?xml v"))
				result = true;
			return result;
		}

		/// <summary>
		/// Keeps the directory and swaps the extension. For example, "C:\data\db.bin" becomes
		/// "C:\data\db.xml" when encrypt is false, or "C:\data\db" plus the configured database
		/// extension when it is true.
		/// </summary>
		private static string GetFilePath(string original, bool encrypt)
		{
			string dir = Path.GetDirectoryName(original);
			string newFilename;
			if (encrypt)
				newFilename = Path.GetFileNameWithoutExtension(original) + Properties.Settings.Default.DatabaseExtension;
			else
				newFilename = Path.GetFileNameWithoutExtension(original) + ".xml";
			return Path.Combine(dir, newFilename);
		}
		#endregion

		#region Security - Crpyto/Decrypto

		/// <summary>
		/// Returns null when the output is empty or an IO or library exception occurs. Other
		/// exception types propagate.
		/// </summary>
		private static string Decrypt(string encryptedPath, IStreamAlgorithm method, string password, CallbackPoint cbp)
		{
			// Decrypt encrypted version
			string decrypted = null;

			// This ".xml" sibling is only deleted here and never written, because decryption goes
			// to memory.
			string unencryptedTarget = GetFilePath(encryptedPath, false);
			try {
				if (File.Exists(unencryptedTarget))
					File.Delete(unencryptedTarget);

				StreamCrypter sc = new StreamCrypter(method);
				sc.GenerateKeys(password);
				byte[] receivedBytes = sc.MemoryEncryptDecrypt(encryptedPath, false, cbp);

				if (receivedBytes != null && receivedBytes.Length > 0) {
					char[] chars = ToCharArray(receivedBytes);
					decrypted = new string(chars);
				}
			}
			catch (IOException ioe) {
				ErrorMessage = ioe.Message;
			}
			catch (LLCryptoLibException ex) {
				ErrorMessage = ex.Message;
			}
			return decrypted;
		}

		/// <summary>
		/// The source is deleted only after verification passes and the encrypted copy exists. A
		/// missing source returns false without encrypting.
		/// </summary>
		private static bool Encrypt(string archivePath, IStreamAlgorithm method, string password, CallbackPoint cbp)
		{
			// Encrypt original version
			bool result = true;
			string encoded = GetFilePath(archivePath, true);

			if (File.Exists(archivePath)) {
				StreamCrypter sc = new StreamCrypter(method);
				sc.GenerateKeys(password);
				sc.EncryptDecrypt(archivePath, encoded, true, cbp);

				if (VerifyEncryption(method, password, encoded, archivePath)) {
					if (File.Exists(encoded)) {
						File.Delete(archivePath);
					}
					else {
						ErrorMessage = String.Format(@"Can't encrypt {0}", archivePath);
						result = false;
					}
				}
				else {
					ErrorMessage = String.Format(@"Cannot encrypt {0}: Verification failed.", archivePath);
					result = false;
					Rollback();
				}

			}
			else {
				ErrorMessage = String.Format("{0} does not exist.", archivePath);
				result = false;
			}
			return result;
		}

		public static void Rollback()
		{
			string oldFile = Path.Combine(Passwords.DatabasePath, Properties.Settings.Default.DatabaseName);
			// If no ".old" file exists, nothing changes.
			if (File.Exists(oldFile + ".old")) {
				File.Delete(oldFile);
				File.Copy(oldFile + ".old", oldFile);				
			}
		}

		/// <summary>
		/// Decrypts the encrypted file with the same password into a ".decoded" file, then compares
		/// it with the original by length and MD5 hash.
		/// </summary>
		private static bool VerifyEncryption(IStreamAlgorithm method, string password, string encryptedPath, string originalFile)
		{
			string fileHash, encodedFileHash;
			string decodedFile = encryptedPath + ".decoded";

			StreamCrypter sc = new StreamCrypter(method);
			sc.GenerateKeys(password);
			sc.EncryptDecrypt(encryptedPath, decodedFile, false, null);

			FileInfo fi = new FileInfo(originalFile);
			FileInfo decoded = new FileInfo(decodedFile);

			// Longer output is trimmed to the original's length through a ".red" file that
			// replaces the decoded one. For example, a 1000-byte original and a 1008-byte decoded
			// file leave 1000 bytes.
			if (decoded.Length > fi.Length) {
				FileStream fs = new FileStream(decodedFile + ".red", FileMode.Create);
				FileStream fs2 = new FileStream(decodedFile, FileMode.Open);
				try {
					byte[] receivedBytes = new byte[fi.Length];
					fs2.Read(receivedBytes, 0, (int)fi.Length);
					foreach (byte b in receivedBytes) {
						fs.WriteByte(b);
					}
				}
				finally {
					fs.Close();
					fs2.Close();
				}
				if (File.Exists(decodedFile)) {
					File.Delete(decodedFile);
					File.Move(decodedFile + ".red", decodedFile);
				}
			}

			FileInfo decrypted = new FileInfo(decodedFile);
			// After trimming, a mismatch can only mean a shorter output, which fails without
			// hashing.
			if (decrypted.Length == fi.Length) {
				Hash hash = new Hash();
				hash.SetAlgorithm(AvailableHash.MD5);
				fileHash = hash.ComputeHashFile(originalFile);
				encodedFileHash = hash.ComputeHashFile(decodedFile);
				File.Delete(decodedFile);
			} else
				return false;

			return fileHash.Equals(encodedFileHash);
		}

		private static char[] ToCharArray(byte[] receivedBytes)
		{
			char[] chars = Config.ENCODING.GetChars(receivedBytes);

			// When the first decoded character's code is above 256, it is dropped. For example, a
			// five-character result starting with such a character becomes four characters.
			if (chars[0] > 256) {
				int newSize = chars.Length - 1;
				char[] newChar = new char[newSize];
				Array.Copy(chars, 1, newChar, 0, newSize);
				chars = newChar;
			}
			return chars;
		}
		#endregion

		#region Encryption Algo
		private static IStreamAlgorithm GetEncryptionAlgo()
		{
			return GetEncryptionAlgo(Properties.Settings.Default.EncryptionMethod);
		}

		internal static IStreamAlgorithm GetEncryptionAlgo(string metadata)
		{
			return StreamAlgorithmFactory.Create(metadata);
		}		
		#endregion

		private static string errMsg = String.Empty;
	}
}
