/*
 * Holds per-application licensing settings as plain read-write properties; Activation's Purchase
 * and CheckForUpdates read the store ID, SKU, certificates and activation set from it. The same
 * file declares LiteActivateException, a serializable exception type with the usual four
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LiteActivate
{
	public class LiteSettings
	{
		private ActivationInfo _serialInfo;
		private string _applicationName;
		private string _productVersion;
		private string _webStoreID;
		private string _activationSet;
		private string _SKU;
		private string _previewCertificate;
		private string _layoutCertificate;
		private string _serialNumberInit;
		private string _serialNumberPublisherKey;

		/// <summary>
		/// Only the application name comes from the argument, and four strings start empty;
		/// ActivationSet, LayoutCertificate, SerialNumberInit, PublisherKey and SerialInfo stay
		/// null until assigned.
		/// </summary>
		public LiteSettings(string appName)
		{
			_applicationName = appName;
			_productVersion = string.Empty;
			_webStoreID = string.Empty;
			_SKU = string.Empty;
			_previewCertificate = string.Empty;
		}

		/// <summary>
		/// Backed by _serialNumberPublisherKey, so the property name and the field name differ.
		/// </summary>
		public string PublisherKey {
			get { return _serialNumberPublisherKey; }
			set { _serialNumberPublisherKey = value; }
		}
		public string SerialNumberInit {
			get { return _serialNumberInit; }
			set { _serialNumberInit = value; }
		}
		public string LayoutCertificate {
			get { return _layoutCertificate; }
			set { _layoutCertificate = value; }
		}
		public string ActivationSet {
			get { return _activationSet; }
			set { _activationSet = value; }
		}
		public string PreviewCertificate {
			get { return _previewCertificate; }
			set { _previewCertificate = value; }
		}
		public string WebStoreID {
			get { return _webStoreID; }
			set { _webStoreID = value; }
		}
		public string SKU {
			get { return _SKU; }
			set { _SKU = value; }
		}
		public string ApplicationName {
			get { return _applicationName; }
			set { _applicationName = value; }
		}
		public string ProductVersion {
			get { return _productVersion; }
			set { _productVersion = value; }
		}
		public ActivationInfo SerialInfo {
			get { return _serialInfo; }
			set { _serialInfo = value; }
		}
	}

	[Serializable()]
	public class LiteActivateException : System.Exception
	{
		public LiteActivateException() : base("LiteActivate General Exception") {}
		public LiteActivateException(string message) : base(message) {}
		public LiteActivateException(string message, Exception innerException) : base (message, innerException) {}
		/// <summary>
		/// The protected serialization constructor lets the exception be rebuilt when it is
		/// deserialized.
		/// </summary>
		protected LiteActivateException(SerializationInfo info, StreamingContext context) : base (info, context) {}
	}
}
