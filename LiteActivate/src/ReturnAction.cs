/*
 * Lists three choices a caller can report: buy now, try, or enter a serial number.
 */
namespace LiteActivate
{
	public enum ReturnAction
	{
		BUY_NOW,
		TRY,
		ENTER_SN
	}
}
