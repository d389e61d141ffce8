/*
 * Serializable wrapper that exposes a PasswordFields record under a name, so that ToString shows
 * that record's Id.
 */
using System;
using Paloma;
namespace Paloma
{
	#region Class: ItemPassword
	/// <summary>Summary description for ItemPassword.</summary>
	[Serializable]
	public sealed class ItemPassword
	{
		private PasswordFields _password;

		#region Constructors
		public ItemPassword (PasswordFields ps)
		{
			// The value is stored as given with no null check, so Name will throw on a null
			// record.
			_password=ps;
		}
		#endregion
		public String Name
		{
			get { return _password.Id; }
            // Setting Name writes through to the wrapped record's Id, so other holders of the same
            // PasswordFields see the change.
            set { _password.Id=value; }
		}
		public PasswordFields PasswordDetails
		{
			get {return _password;}
			set {_password=value;}
		}

		#region Overrides
        public override String  ToString()
        {
            // Lets lists and combo boxes display an item by its Id.
            return this.Name;
        }
		#endregion
	}
	#endregion
}
