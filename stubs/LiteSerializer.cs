// Stand-in for the outside library LiteSerializer: options kept under HKEY_CURRENT_USER\SOFTWARE\appKey.
using System;
using Microsoft.Win32;

namespace LiteSerializer
{
	public class RegistrySpecs
	{
		internal readonly Type ValueType;
		internal readonly string Key;
		internal readonly string Name;
		internal readonly object DefaultValue;

		public RegistrySpecs(Type valueType, string key, string name, object defaultValue)
		{
			ValueType = valueType;
			Key = key;
			Name = name;
			DefaultValue = defaultValue;
		}
	}

	public class RegistryOption
	{
		private readonly RegistrySpecs specs;

		public RegistryOption(RegistrySpecs specs)
		{
			this.specs = specs;
		}

		/// <summary>The stored value as the specs' type; the default when it is absent.</summary>
		public object RegistryValue
		{
			get
			{
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey("SOFTWARE\\" + specs.Key))
				{
					object value = k == null ? null : k.GetValue(specs.Name);
					return value == null ? specs.DefaultValue : Convert.ChangeType(value, specs.ValueType);
				}
			}
			set
			{
				using (RegistryKey k = Registry.CurrentUser.CreateSubKey("SOFTWARE\\" + specs.Key))
				{
					k.SetValue(specs.Name, value ?? string.Empty);
				}
			}
		}
	}

	public class RegistryOptionsBase
	{
		protected string appKey;
		private readonly RegistryOption serialNumber;
		private readonly RegistryOption serialNumberName;

		public RegistryOptionsBase(string appKey)
		{
			this.appKey = appKey;
			serialNumber = new RegistryOption(new RegistrySpecs(typeof(string), appKey, "SerialNumber", string.Empty));
			serialNumberName = new RegistryOption(new RegistrySpecs(typeof(string), appKey, "SerialNumberName", string.Empty));
		}

		public string SerialNumber
		{
			get { return (string)serialNumber.RegistryValue; }
			set { serialNumber.RegistryValue = value; }
		}

		public string SerialNumberName
		{
			get { return (string)serialNumberName.RegistryValue; }
			set { serialNumberName.RegistryValue = value; }
		}
	}
}
