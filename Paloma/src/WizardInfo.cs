/*
 * Mutable holder of settings: a password type, a password string, a removable drive path, a stream
 * algorithm and a sample-data flag, each exposed through an internal get/set property that does no
 * checking.
 */
using LLCryptoLib.Crypto;

namespace Paloma
{
	public class WizardInfo
	{
		PasswordType pwdType;
		string pwdString;
		string pwdRemDrivePath;
		SupportedStreamAlgorithms pwdAlgorithm;
		
		bool fillWithSampleData;
		
		/// <summary>
		/// Only the password type and the algorithm get defaults here, so both strings start as
		/// null and the sample-data flag starts false.
		/// </summary>
		public WizardInfo()
		{
			pwdType = PasswordType.STRING;
			pwdAlgorithm = SupportedStreamAlgorithms.Twofish;
		}

		internal bool FillWithSampleData
		{
			get
			{
				return fillWithSampleData;
			}
			set
			{
				fillWithSampleData = value;
			}
		}

		internal PasswordType PasswordType
		{
			get
			{
				return pwdType;
			}
			set
			{
				pwdType = value;
			}
		}

		internal string PasswordString
		{
			get
			{
				return pwdString;
			}
			set
			{
				pwdString = value;
			}
		}

		internal string PasswordRemovableDrivePath
		{
			get
			{
				return pwdRemDrivePath;
			}
			set
			{
				pwdRemDrivePath = value;
			}
		}

		internal SupportedStreamAlgorithms PasswordAlgorithm
		{
			get
			{
				return pwdAlgorithm;
			}
			set
			{
				pwdAlgorithm = value;
			}
		}
	
	
	}
}
