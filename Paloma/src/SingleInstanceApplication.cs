using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;


namespace Paloma
{
	/// <summary>
	/// When deriving from the WindowsFormsApplicationBase class, the only member of
	/// that class you can access when specifying multiple instances is the new
	/// Startup event. If you want to take advantage of the other members that the
	/// WindowsFormsApplicationBase provides, you must use the Friend underlyingApp
	/// property. This property lets you access the other properties of the app, such
	/// as the IsSingleInstance property.
	/// </summary>
	class SingleInstanceApplication : WindowsFormsApplicationBase
	{
		/// <summary>
		/// Used to hold on to the main form.
		/// </summary>
		private Form theMainForm;


		/// <summary>
		/// Default constructor.
		/// </summary>
		public SingleInstanceApplication(Form mForm)
		{
			theMainForm			= mForm;
			// Set in the constructor so a second launch hands its arguments to this instance
			// instead of opening another window.
			IsSingleInstance	= true;
		}


		/// <summary>
		/// You must override the OnCreateMainForm procedure to create the main form so
		/// that it opens the way you want--a singleton instance or multiple instances.
		/// Also this is the only place to create args objects.
		/// </summary>
		protected override void OnCreateMainForm()
		{
			// The form is built by the caller before Run, so it exists before the framework asks
			// for it here; the base class shows whatever MainForm holds.
			MainForm = theMainForm;
		}
	}
}
