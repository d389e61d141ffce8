namespace Paloma.Forms
{
	/// <summary>
	/// A dialog that produces a password.
	/// </summary>
	interface IPasswordWizard3
	{
		string Output { get; }
	}
}
