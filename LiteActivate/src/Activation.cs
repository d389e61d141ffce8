/*
 * Wraps one eWebSDK engine, created in the constructor, and forwards serial number validation,
 * confirmation, activation, purchase and update checks to it. The publisher ID and key given at
 * construction are shared across calls: the key goes to serial validation, and the ID goes to
 * confirmation and activation. Purchase and CheckForUpdates instead read store and certificate
 * values from a LiteSettings object. Most calls cast the engine's integer result to
 * eWebReturnValues, while ValidateSerialNumber turns its result into a day count.
 */
using eWebControl;
using System;
using System.IO;

namespace LiteActivate
{
	internal class Activation
	{
		private eWebSDK eSellerateEngine;

		private string _publisherKey;
		private string _publisherID;

		internal Activation(string publisherID, string publisherKey)
		{
			eSellerateEngine = new eWebSDKClass();
			_publisherKey = publisherKey;
			_publisherID = publisherID;

		}

		/// <summary>
		/// Installs the engine from dllPath only when the system is compatible and the file exists;
		/// a missing file is silently ignored, while an incompatible system throws
		/// AxsUtils.AxsException.
		/// </summary>
		internal void ResetWebClientDll(string dllPath)
		{
			if (eSellerateEngine.IsSystemCompatible)
			{
				if (File.Exists(dllPath))
				{
					eSellerateEngine.eWeb_InstallEngineFromPath(dllPath);
				}
				else
				{
					// File does not exist.
					// Do Nothing to the dll
				}
			}
			else
			{
				throw new AxsUtils.AxsException("System not compatible. Your system is not compatible for use with this product.");
			}
		}

		internal string PublisherID
		{
			get { return _publisherID; }
		}
		internal string PublisherKey
		{
			get { return _publisherKey; }
		}

		/// <summary>
		/// Returns -1 when serialNumber lacks the snInitString prefix or the engine returns zero or
		/// less; otherwise returns eWeb_Today() minus that value, so an engine value of 480 with
		/// today at 500 gives 20.
		/// </summary>
		internal int ValidateSerialNumber(string snInitString, string serialNumber, string nameBased, string extraData)
		{
			int tempDaysLeft;
			if (!serialNumber.StartsWith(snInitString))
				return -1;

			tempDaysLeft = eSellerateEngine.eWeb_ValidateSerialNumber(serialNumber, nameBased, extraData, _publisherKey);

			if (tempDaysLeft > 0)
			{
				tempDaysLeft = eSellerateEngine.eWeb_Today() - tempDaysLeft;
			}
			else
			{
				tempDaysLeft = -1;
			}

			return tempDaysLeft;
		}

		internal eWebReturnValues ConfirmSerialNumber(string serialNumber, bool askToConnect)
		{
			return (eWebReturnValues)
				eSellerateEngine.eWeb_ConfirmSerialNumber(
				_publisherID,
				serialNumber,
				askToConnect);
		}

		internal eWebReturnValues ValidateActivation(string serialNumber, string activationSet)
		{
			int result;
			string tempSNS;

			// The serial number is standardized before the check, the same way
			// ActivateSerialNumber does it.
			tempSNS = eSellerateEngine.eWeb_StandardizeSerialNumber(serialNumber);
			result = eSellerateEngine.eWeb_ValidateActivation(_publisherID, activationSet, tempSNS);
			return (eWebReturnValues)result;
		}

		internal eWebReturnValues ActivateSerialNumber(string serialNumber, string activationSet, bool askToConnect)
		{
			int result;
			string tempSNS;

			tempSNS = eSellerateEngine.eWeb_StandardizeSerialNumber(serialNumber);
			result = eSellerateEngine.eWeb_ActivateSerialNumber(
				_publisherID,
				activationSet,
				tempSNS,
				askToConnect);
			return (eWebReturnValues)result;
		}

		internal eWebReturnValues Purchase(LiteSettings app, string trackingID, string couponID, string extra, out eWebResultData resultData)
		{
			// A new eWebResultData is created and handed to the engine, so callers always get a
			// non-null object back; the email argument is sent empty.
			resultData = new eWebResultData();
			return (eWebReturnValues)eSellerateEngine.eWeb_Purchase(
				app.WebStoreID,
				app.SKU,
				app.PreviewCertificate,
				app.LayoutCertificate,
				trackingID,
				string.Empty, //Email
				couponID,
				app.ActivationSet,
				extra,
				resultData);
		}

		internal eWebReturnValues ManualActivation(string serialNumber, string activationSet, string appName)
		{
			// Unlike ValidateActivation and ActivateSerialNumber, this passes the serial number as
			// given, without standardizing it.
			return (eWebReturnValues)eSellerateEngine.eWeb_ManualActivateSerialNumber(
				_publisherID,
				activationSet,
				serialNumber,
				appName,
				string.Empty);
		}

		internal eWebReturnValues CheckForUpdates(LiteSettings app, string trackingID, string couponID, string extra, out eWebResultData resultData)
		{
			resultData = new eWebResultData();
			return (eWebReturnValues)eSellerateEngine.eWeb_CheckForUpdate(
				app.WebStoreID,
				app.SKU,
				app.PreviewCertificate,
				app.LayoutCertificate,
							 trackingID,
				string.Empty,
				couponID,
				app.ActivationSet,
				extra,
				resultData);
		}
	}
}
