/*
 * Starts the application and handles its critical errors. Main warns about and logs any Terminal
 * Server session, then sets the text rendering mode from the OS name and fixes both thread
 * cultures to en-US. It attaches the UI-thread exception handler and runs the main form through
 * the single-instance wrapper, passing a quiet flag. ObjectDisposedException escaping Run is
 * swallowed; any other exception with a non-empty message is shown in a message box. UI-thread
 * exceptions reach UnhandledException, which builds an HTML report, writes an event log entry,
 * saves the report beside the executable and shows it in a dialog.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using AxsUtils;
using AxsUtils.Win32;
using LiteErrorReport;


namespace Paloma
{
	/// <summary>
	/// Summary description for Program.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			PreventRemoteDesktopExecution();

			bool compatible			= false;
			string os				= OS.OperatingSystem;

			// Compatible GDI+ text rendering is turned on only when the OS string starts with
			// "Windows NT" or equals "Windows 2000"; any other value keeps the default of false.
			if(os.StartsWith("Windows NT") || os.Equals("Windows 2000"))
			{
				compatible			= true;
			}

			Application.EnableVisualStyles();
			// This runs before PalomaMainForm is constructed, because Windows Forms throws if the
			// default is changed after the first window is created.
			Application.SetCompatibleTextRenderingDefault(compatible);

			// Fixing the culture makes values such as the report dates format the same way on
			// every machine.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

			// The handler is attached before Run, so exceptions raised on the UI thread while the
			// form runs are routed to UnhandledException.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			try
			{
				bool quiet	= false;
				// Only the first argument is checked, and the match is exact and case-sensitive:
				// "Quiet" leaves quiet false. The full args array still goes to Run.
				if(args.Length > 0)
				{
					if(args[0] == "quiet")
					{
						quiet = true;
					}
				}

				// The form is constructed here, before Run makes its single-instance check.
				SingleInstanceApplication app = new SingleInstanceApplication(new Paloma.Forms.PalomaMainForm(quiet));
				app.Run(args);
			}
			catch(ObjectDisposedException)
			{
			}
			catch(Exception exc)
			{
				// An exception with an empty message ends Main silently.
				if(exc.Message.Length > 0)
				{
					MessageBox.Show(null, "Error: " + exc.Message, "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}


		/// <summary>
		/// Warns that Paloma should not run under a Terminal Server.
		/// </summary>
		private static void PreventRemoteDesktopExecution()
		{
			if(SystemInformation.TerminalServerSession)
			{

				MessageBox.Show("Terminal Server execution is not allowed.", "Paloma", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
				EventLog log		= new EventLog("Application", Environment.MachineName, "Paloma");
				log.WriteEntry("GarreZa Paloma: Terminal Server execution attempted. Not supported.", EventLogEntryType.Information);
			}
		}


		/// <summary>
		/// Handles any exceptions thrown from main form.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The exception thrown.</param>
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) 
		{
			UnhandledException(e.Exception);
		}


		/// <summary>
		/// Used to obtain the IP address of the unit.
		/// </summary>
		static private string IPAddress
		{
			get
			{
				System.Text.StringBuilder ip	= new System.Text.StringBuilder();
				try
				{
					string strHostName			= System.Net.Dns.GetHostName();
					System.Net.IPHostEntry hostEntry	= System.Net.Dns.GetHostEntry(strHostName);

					// Use foreach to enumerate the AddressList array.
					foreach (System.Net.IPAddress ipaddress in hostEntry.AddressList)
					{
						// Each address is followed by " - ", so two addresses give "a - b - ".
						ip.Append(ipaddress.ToString());
						ip.Append(" - ");
					}
				}
				catch(Exception)
				{
					ip.Append("Unknown");
				}
				return ip.ToString();
			}
		}

				
		/// <summary>
		/// Exception handling will be sent to here.
		/// </summary>
		/// <param name="exc">The exception encountered.</param>
		private static void UnhandledException(Exception exc)
		{
			// The code derived from the message is shared by the event log entry and the error
			// dialog.
			string errorIndexCode		= ErrorReportLib.ErrorCodeNumber(exc.Message);

			// Display to the user.
			System.Text.StringBuilder html = new System.Text.StringBuilder("Paloma Critical error.");
			// Each line pairs a "<br />" with a newline, so the report reads both as HTML and as
			// plain text in the saved file.
			html.AppendLine("<br />");
			html.AppendLine("Date: " + DateTime.Now.ToString());
			html.Append("Version: " + Config.AppVersion);
			html.Append(".");
			html.AppendLine(Config.Build);
			html.Append("<br />");
			html.Append("Date: " + DateTime.Now.ToString());
			html.AppendLine("<br />");
			html.AppendLine("IP: " + IPAddress);
			html.Append("<br />");
			html.AppendLine("OS: " + OS.OperatingSystem);
			html.Append("<br />");
			if(ErrorReportLib.IsUserAdmin)
			{
				html.AppendLine("User group: Administrators");
				html.Append("<br />");
			}
			else
			{
				html.AppendLine("User group: NOT Administrators");
				html.Append("<br />");
			}
			html.Append("<br />");
			html.AppendLine("Error: " + exc.Source);
			html.Append("<br />");
			html.AppendLine("Message: " + exc.Message);
			html.Append("<br />");
			html.AppendLine();
			html.Append("<br />");
			html.Append("<br />");
			html.Append("<pre>");
			html.AppendLine(exc.StackTrace);
			html.Append("</pre>");
			html.AppendLine();
			html.Append("<br />");
			html.Append("<pre>");

			RegistryOptions optionsReg	= new RegistryOptions();
			string user					= optionsReg.SerialNumberName;

			// An empty serial number name marks the user as unregistered.
			if(user.Length > 0)
			{
				html.AppendLine("Registered user: " + user);
			}
			else
			{
				html.AppendLine("Unregistered user.");
			}
			
			html.Append("</pre>");
			html.Append("<br />");

			string data					= html.ToString();

			// Log to the event log.
			EventLog log				= new EventLog("Application", Environment.MachineName, "Paloma");
			// The event log gets only the error code; the full report goes to the file and the
			// dialog.
			log.WriteEntry("GarreZaPaloma critical error #" + errorIndexCode + ". Application was shut down.", EventLogEntryType.Error);

			// Save the error to the disk.
            string errorLog             = System.IO.Path.Combine(Application.StartupPath, "critical_error.log");
			FileManager fm				= FileManager.Reference;
			fm.SaveFile(errorLog, data);


			// The dialog receives the same report text and code that were logged and saved.
			CriticalErrorForm error		= new CriticalErrorForm("Paloma", @"GarreZa Software\Paloma", data, errorIndexCode);
			error.ShowDialog();
		}
	}
}
