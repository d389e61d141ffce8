// Stand-in for the outside library CheckForUpdates: the application's identity, shown by About.
namespace CheckForUpdates
{
	public class ApplicationInfo
	{
		public ApplicationInfo(string name, string title, string appKey, string version, string build, string url)
		{
			Name = name;
			Version = version;
			Build = build;
			Url = url;
		}

		public string Name { get; private set; }
		public string Version { get; private set; }
		public string Build { get; private set; }
		public string Url { get; private set; }
	}
}
