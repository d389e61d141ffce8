/*
 * Defines the publisher ID as a compile-time string constant.
 */
namespace LiteActivate
{
	internal static class Publisher
	{
		public const string PUBLISHER_ID     = "YOUR_PUBLISHER_ID";
	}
}
