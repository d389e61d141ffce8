namespace Paloma
{
	/// <summary>
	/// The field a search compares with the example.
	/// </summary>
	internal enum FindWhat
	{
		Username,
		Password,
		Anything
	}
}
