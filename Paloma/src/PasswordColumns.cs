namespace Paloma
{
	/// <summary>
	/// The column names of an imported file, in the order of PasswordFields.FromString and of the
	/// CSV export; the last one means the column is not imported.
	/// </summary>
	internal static class PasswordColumns
	{
		private static readonly string[] columns = {
			"Item Name", "Username", "Password", "Creation Date", "URL", "Notes", "-- None --" };

		internal static string[] GetColumns()
		{
			return (string[])columns.Clone();
		}

		internal static string GetColumn(int i)
		{
			return columns[i];
		}
	}
}
