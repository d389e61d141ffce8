// Stand-in for the eWebControl licensing and store engine, which can't be had here. It is a licence
// server that refuses every serial and activation, a store whose purchases come back unpaid and an
// update service with no server. Standardizing a serial and the day number are computed for real.
using System;

namespace eWebControl
{
	public enum eWebReturnValues
	{
		Success = 0,
		Refused = 1,
		NotPaid = 2,
		NoConnection = 3
	}

	public class eWebResultData
	{
	}

	public interface eWebSDK
	{
		bool IsSystemCompatible { get; }
		void eWeb_InstallEngineFromPath(string path);
		int eWeb_ValidateSerialNumber(string serialNumber, string nameBased, string extraData, string publisherKey);
		int eWeb_Today();
		int eWeb_ConfirmSerialNumber(string publisherID, string serialNumber, bool askToConnect);
		string eWeb_StandardizeSerialNumber(string serialNumber);
		int eWeb_ValidateActivation(string publisherID, string activationSet, string serialNumber);
		int eWeb_ActivateSerialNumber(string publisherID, string activationSet, string serialNumber, bool askToConnect);
		int eWeb_ManualActivateSerialNumber(string publisherID, string activationSet, string serialNumber, string appName, string extra);
		int eWeb_Purchase(string storeID, string sku, string previewCertificate, string layoutCertificate, string trackingID,
			string email, string couponID, string activationSet, string extra, eWebResultData resultData);
		int eWeb_CheckForUpdate(string storeID, string sku, string previewCertificate, string layoutCertificate, string trackingID,
			string email, string couponID, string activationSet, string extra, eWebResultData resultData);
	}

	public class eWebSDKClass : eWebSDK
	{
		private static readonly DateTime DayZero = new DateTime(2000, 1, 1);

		public bool IsSystemCompatible
		{
			get { return true; }
		}

		public void eWeb_InstallEngineFromPath(string path) { }

		/// <summary>The day the serial was issued when it is valid; 0, as here always, when it is not.</summary>
		public int eWeb_ValidateSerialNumber(string serialNumber, string nameBased, string extraData, string publisherKey)
		{
			return 0;
		}

		/// <summary>Days since 1 January 2000.</summary>
		public int eWeb_Today()
		{
			return (int)(DateTime.Today - DayZero).TotalDays;
		}

		public int eWeb_ConfirmSerialNumber(string publisherID, string serialNumber, bool askToConnect)
		{
			return (int)eWebReturnValues.Refused;
		}

		/// <summary>Upper case, without spaces and dashes.</summary>
		public string eWeb_StandardizeSerialNumber(string serialNumber)
		{
			return (serialNumber ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty).ToUpperInvariant();
		}

		public int eWeb_ValidateActivation(string publisherID, string activationSet, string serialNumber)
		{
			return (int)eWebReturnValues.Refused;
		}

		public int eWeb_ActivateSerialNumber(string publisherID, string activationSet, string serialNumber, bool askToConnect)
		{
			return (int)eWebReturnValues.Refused;
		}

		public int eWeb_ManualActivateSerialNumber(string publisherID, string activationSet, string serialNumber, string appName, string extra)
		{
			return (int)eWebReturnValues.Refused;
		}

		public int eWeb_Purchase(string storeID, string sku, string previewCertificate, string layoutCertificate, string trackingID,
			string email, string couponID, string activationSet, string extra, eWebResultData resultData)
		{
			return (int)eWebReturnValues.NotPaid;
		}

		public int eWeb_CheckForUpdate(string storeID, string sku, string previewCertificate, string layoutCertificate, string trackingID,
			string email, string couponID, string activationSet, string extra, eWebResultData resultData)
		{
			return (int)eWebReturnValues.NoConnection;
		}
	}
}
