// Stand-in for the outside library LiteErrorReport: the error number and the dialog that shows a crash report.
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace LiteErrorReport
{
	public static class ErrorReportLib
	{
		/// <summary>A number that is always the same for the same message.</summary>
		public static string ErrorCodeNumber(string message)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(message ?? string.Empty));
				return (BitConverter.ToUInt32(hash, 0) % 100000).ToString("00000");
			}
		}

		public static bool IsUserAdmin
		{
			get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
		}
	}

	/// <summary>Shows the report (HTML line breaks made plain) and its error number.</summary>
	public class CriticalErrorForm : Form
	{
		public CriticalErrorForm(string appName, string appKey, string report, string errorCode)
		{
			Text = appName + " critical error #" + errorCode;
			ClientSize = new Size(560, 380);
			StartPosition = FormStartPosition.CenterScreen;
			Label label = new Label();
			label.Text = appName + " has encountered an error (#" + errorCode + "). The report below was saved as critical_error.log.";
			label.Dock = DockStyle.Top;
			label.Height = 36;
			TextBox text = new TextBox();
			text.Multiline = true;
			text.ReadOnly = true;
			text.ScrollBars = ScrollBars.Both;
			text.Dock = DockStyle.Fill;
			text.Text = report.Replace("<br />", string.Empty).Replace("<pre>", string.Empty).Replace("</pre>", string.Empty).Replace("\n", Environment.NewLine);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			AcceptButton = ok;
			Controls.Add(text);
			Controls.Add(label);
			Controls.Add(ok);
		}
	}
}
