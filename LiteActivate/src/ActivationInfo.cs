/*
 * Holds a serial number together with its associated name; both are set at construction and can be
 * replaced through properties, and LiteSettings keeps one as SerialInfo.
 */
namespace LiteActivate
{
	public class ActivationInfo
	{
		private string _serialNumber;
		private string _serialNumberName;

		public ActivationInfo(string sn, string snName)
		{
			_serialNumber = sn;
			_serialNumberName = snName;
		}

		public string SerialNumber {
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}
		public string SerialNumberName {
			get { return _serialNumberName; }
			set { _serialNumberName = value; }
		}
	}
}
