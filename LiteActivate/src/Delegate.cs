/*
 * Declares a callback that takes a serial number and returns a bool.
 */
namespace LiteActivate
{
	public delegate bool ActivateFunction(string serialNumber);
}
