namespace Paloma
{
	/// <summary>
	/// Where the master password comes from: typed, or a key file on a removable drive.
	/// </summary>
	public enum PasswordType
	{
		STRING,
		REMOVABLE_DRIVE
	}
}
