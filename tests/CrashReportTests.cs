/*
 * Checks that Paloma's thread-exception handler, reached through reflection, shows its critical
 * error dialog titled with a code computed from the exception's message, and writes
 * critical_error.log beside the program with that message and the stack trace.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LiteErrorReport;
using Xunit;

namespace Tests
{
	public class CrashReportTests
	{
		[Fact]
		public void UnhandledExceptionShowsTheDialogAndWritesTheLog()
		{
			// The exception is thrown and caught rather than just constructed, so it carries a
			// stack trace, and the log is expected to name this test method from it.
			Exception thrown;
			try
			{
				throw new InvalidOperationException("Crash report test");
			}
			catch (InvalidOperationException ex)
			{
				thrown = ex;
			}
			string shown = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			// A WinForms timer ticks only while a message loop runs on this thread, such as the
			// dialog's own. Each tick looks for the CriticalErrorForm, records its title and
			// closes it; if no such dialog opens, shown stays null and the title check fails.
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is CriticalErrorForm)
					{
						timer.Stop();
						shown = form.Text;
						form.Close();
						return;
					}
			};
			timer.Start();
			string log = Path.Combine(Application.StartupPath, "critical_error.log");
			try
			{
				typeof(Paloma.Config).Assembly.GetType("Paloma.Program").GetMethod("Application_ThreadException",
					BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, new ThreadExceptionEventArgs(thrown) });
				Assert.Equal("Paloma critical error #" + ErrorReportLib.ErrorCodeNumber(thrown.Message), shown);
				string text = File.ReadAllText(log);
				Assert.Contains("Paloma Critical error.", text);
				Assert.Contains("Message: Crash report test", text);
				Assert.Contains("UnhandledExceptionShowsTheDialogAndWritesTheLog", text);
			}
			finally
			{
				File.Delete(log);
			}
		}
	}
}
