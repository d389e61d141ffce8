using System;
using System.Text;
using System.Security.Cryptography;
using LLCryptoLib;


namespace Paloma
{
	/// <summary>
	/// Summary description for RandomPasswordGenerator.
	/// </summary>
	internal class RandomPasswordGenerator
	{
		/// <summary>
		/// Characters alpha.
		/// </summary>
		private const string ALPHA		= "qwertyuioplkjhgfdsazxcvbnmQWERTYUIOPLKJHGFDSAZXCVBNM";
		/// <summary>
		/// Characters numeric.
		/// </summary>
		private const string NUMERIC	= "1234567890";
		/// <summary>
		/// Characters extended.
		/// </summary>
		private const string EXTENDED	= "|\\~:.,!@#$%^&*()-+_={}[]?/<>";

		private static readonly HexStyle HEXSTYLE = HexStyle.Nibbled | HexStyle.Lowercase | HexStyle.Grouped | HexStyle.SpacesDisabled;


		/// <summary>
		/// Random number generator.
		/// </summary>
		private RandomNumberGenerator rnd;
		/// <summary>
		/// The complete set of characters of the alphabet.
		/// </summary>
		private string masterCharSet;


		/// <summary>
		/// Default Constructor.
		/// </summary>
		public RandomPasswordGenerator()
		{
			// A cryptographic generator, not System.Random, so generated passwords are not
			// predictable from a seed.
			rnd				= RandomNumberGenerator.Create();
			// Default to letters and digits.
			masterCharSet	= ALPHA + NUMERIC;
		}


		/// <summary>
		/// Specify the characters that are to be used to generate the password.
		/// </summary>
		public void SetCharacterSet(bool useAlpha, bool useNumeric, bool useExtended)
		{
			// The set is rebuilt from empty each call, so earlier selections never accumulate.
			masterCharSet = string.Empty;

			if(useAlpha)
			{
				masterCharSet += ALPHA;
			}
			if(useNumeric)
			{
				masterCharSet += NUMERIC;
			}
			if(useExtended)
			{
				masterCharSet += EXTENDED;
			}

			// Just in case they don't select any options.
			if(masterCharSet.Length == 0)
			{
				masterCharSet = ALPHA + NUMERIC;
			}
		}
		

		public string Password(decimal chars)
		{
			return GetRandomPassword(masterCharSet, chars);
		}


		/// <summary>
		/// Returns a string of nibbled hex characters representing a password hash
		/// using the SHA384 hashing algorithm.
		/// </summary>
		/// <param name="password">The password to be hashed.</param>
		/// <returns>String containing the nibbled hex of the password.</returns>
		public static string Hash(string password)
		{
			return GetEsaPassword(password);
		}


		/// <summary>
		/// Gets a password generated using the pass phrase provided.
		/// </summary>
		/// <param name="phrase">The pass phrase to use.</param>
		/// <returns>String containing a password based on the pass phrase passed.</returns>
		private static string GetEsaPassword(string phrase)
		{
			// UTF-16 bytes are hashed, so the same text hashed as UTF-8 elsewhere gives a
			// different digest.
			byte[] btPass	= System.Text.Encoding.Unicode.GetBytes(phrase);

			HashAlgorithm hashAlgo		= new SHA384Managed();
			hashAlgo.ComputeHash(btPass);
			// Hash is read after ComputeHash has run; reading it earlier would throw.
			byte[] btPasswordHash		= hashAlgo.Hash;

			return Hexer.BytesToHex(btPasswordHash, HEXSTYLE);
		}


		/// <summary>
		/// Return a string of random generated characters from the given set.
		/// </summary>
		/// <param name="availableChars">A string containing the possible characters.</param>
		/// <param name="characters">The number of characters to return.</param>
		/// <returns>A string of random generated characters.</returns>
		private string GetRandomPassword(string availableChars, decimal characters)
		{
			// The cast truncates any fraction; the loop still compares against the decimal, so 8.5
			// yields nine characters while the capacity is eight.
			StringBuilder password = new StringBuilder((int)characters);
			int i;
			for(int j = 0; j < characters; j++)
			{
				i = NextIndex(availableChars.Length);
				password.Append(availableChars[i]);
			}
			return password.ToString();
		}


		/// <summary>
		/// Returns an unbiased random index in the range [0, max).
		/// </summary>
		/// <param name="max">The exclusive upper bound.</param>
		/// <returns>A random index.</returns>
		private int NextIndex(int max)
		{
			byte[] buffer	= new byte[4];
			// Rejection sampling: limit is the largest multiple of max not above uint.MaxValue, so
			// values at or above it are redrawn and each index keeps equal odds. For max 62,
			// uint.MaxValue % 62 is 3, so the top four values are discarded. max must be positive;
			// zero would throw on the modulo.
			uint limit		= uint.MaxValue - (uint.MaxValue % (uint)max);
			uint value;
			do
			{
				rnd.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while(value >= limit);
			// Below limit every residue class appears equally often, so the modulo introduces no
			// bias.
			return (int)(value % (uint)max);
		}
	}
}
