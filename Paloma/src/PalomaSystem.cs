namespace Paloma
{
	/// <summary>
	/// What the main window has open: the password database.
	/// </summary>
	internal class PalomaSystem
	{
		internal Passwords CurrentPasswords { get; set; }
	}
}
