/*
 * Typed access to two settings, a database path and a first-run flag, stored under the application
 * key that the base class is given. Each property reads or writes its RegistryOption through
 * RegistryValue.
 */
using LiteSerializer;

namespace Paloma
{
	#region Class: RegistryOptions
	/// <summary>Summary description for RegistryOptions.</summary>
	class RegistryOptions :RegistryOptionsBase
	{
		#region Protected Members
		protected RegistryOption databasePath;
		protected RegistryOption isFirstRun;
		#endregion
		
		#region Constructor
		public RegistryOptions():base(@"GarreZa Software\Paloma")
		{
            // The arguments are the value type, the inherited appKey, the value name and the
            // default, which is "Default" here and 0 for FirstRun.
            RegistrySpecs databasePathSp=new RegistrySpecs(typeof(string),appKey,"DatabasePath","Default");
            RegistrySpecs firstRunSp=new RegistrySpecs(typeof(int),appKey,"FirstRun",0);
            this.databasePath=new RegistryOption(databasePathSp);
            this.isFirstRun=new RegistryOption(firstRunSp);
		}
		#endregion

		#region Public Properties
		public int FirstRun
		{
			// Unboxing with (int) throws if the stored value is null or is not an int.
			get{return (int)this.isFirstRun.RegistryValue;}
			set{this.isFirstRun.RegistryValue=value;}
		}
		public string DatabasePath
		{
			get
			{
				string temp=(string)this.databasePath.RegistryValue;
                // A null value comes back as an empty string, so callers never get null.
                return temp==null? string.Empty : temp;
			}
			set{this.databasePath.RegistryValue=value;}
		}
		#endregion
		

	}
	#endregion
}
