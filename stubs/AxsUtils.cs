// Stand-in for the outside library AxsUtils: only the members Paloma and LiteActivate call.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AxsUtils
{
	public static class OS
	{
		/// <summary>The running system, as "Windows NT 6.1..." on Windows or "Unix ..." elsewhere.</summary>
		public static string OperatingSystem
		{
			get { return Environment.OSVersion.VersionString; }
		}
	}

	public class FileManager
	{
		private static FileManager instance;
		private string errorMessage = string.Empty;

		private FileManager() { }

		public static FileManager Reference
		{
			get { return instance ?? (instance = new FileManager()); }
		}

		/// <summary>The last call's error; empty after a call that succeeded.</summary>
		public string ErrorMessage
		{
			get { return errorMessage; }
		}

		public void SaveFile(string path, string text)
		{
			Run(() => File.WriteAllText(path, text));
		}

		public string[] ReadFileLines(string path)
		{
			string[] lines = null;
			Run(() => lines = File.ReadAllLines(path));
			return lines;
		}

		private void Run(Action action)
		{
			errorMessage = string.Empty;
			try
			{
				action();
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				errorMessage = e.Message;
			}
		}
	}

	public static class Dates
	{
		private const string Format = "yyyy-MM-dd";

		public static DateTime TodayDate
		{
			get { return DateTime.Today; }
		}

		public static string DateToString(DateTime date)
		{
			return date.ToString(Format, CultureInfo.InvariantCulture);
		}

		public static DateTime StringToDate(string date)
		{
			return DateTime.ParseExact(date, Format, CultureInfo.InvariantCulture);
		}

		/// <summary>Whole days from the date to today.</summary>
		public static int DaysOld(DateTime date)
		{
			return (int)(TodayDate - date.Date).TotalDays;
		}
	}

	[Serializable]
	public class AxsException : Exception
	{
		public AxsException(string message) : base(message) { }
	}
}

namespace AxsUtils.Win32
{
	/// <summary>Values under HKEY_LOCAL_MACHINE\SOFTWARE\key.</summary>
	public static class WinRegistry
	{
		/// <summary>The value as text, or null when the key or the value is absent.</summary>
		public static string GetHKLMValue(string key, string name)
		{
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + key))
			{
				object value = k == null ? null : k.GetValue(name);
				return value == null ? null : value.ToString();
			}
		}

		public static void SetHKLMValue(string key, string name, string value)
		{
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + key))
			{
				k.SetValue(name, value);
			}
		}
	}

	public static class ClipboardUtils
	{
		/// <summary>Puts the text on the clipboard; an empty text empties it.</summary>
		public static void Copy(string text)
		{
			if (string.IsNullOrEmpty(text))
				Clipboard.Clear();
			else
				Clipboard.SetText(text);
		}
	}
}
