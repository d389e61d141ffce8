/*
 * Abstract base for wizard forms that implement IPasswordWizard3; each concrete form must supply
 * the read-only Output string.
 */
using System.Windows.Forms;
namespace Paloma.Forms
{
	#region Class NewPasswordWizard3
	/// <summary>
	/// Summary description for NewPasswordWizard3.
	/// </summary>
	abstract class NewPasswordWizard3 : Form, IPasswordWizard3
	{
		protected NewPasswordWizard3()
		{

		}
		#region Abstract Methods and Properties
		abstract public string Output{get;}
		#endregion
	}
	#endregion
}
