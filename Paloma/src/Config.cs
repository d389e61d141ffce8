using System;
using System.Text;
using System.Reflection;
using System.IO;
using LiteActivate;
using CheckForUpdates;

namespace Paloma
{
    static class Config
    {
        /// <summary>
        /// App name, use this for the Assembly Title, too.
        /// </summary>
        public const string APPNAME = "Paloma";

        /// <summary>
        /// The registry application key
        /// </summary>
        public const string APPKEY = @"GarreZa Software\Paloma";

        /// <summary>
        /// The HTML factbook URL for the application
        /// </summary>
        public const string URL = @"http://www.vendor.example/Paloma/";

        /// <summary>
        /// The application website
        /// </summary>
        public const string APPURL = @"http://www.vendor.example/Paloma/";

        /// <summary>
        /// Add this text for builds available by download to
        /// cause the user to exit to buy a microsoft download
        /// </summary>
        public const string APPBUY_DL = "URL BUY MICROSOFT";

        /// <summary>
        /// The root name of the XML storage format
        /// </summary>
        public const string PASSWORD_ROOT = "paloma";

        /// <summary>
        /// The name of the data element
        /// </summary>
        public const string PASSWORD_TAG = "password";

        /// <summary>
        /// The name of the data group
        /// </summary>
        public const string PASSWORDGROUP_TAG = "passwordgroup";

        /// <summary>
        /// The default file name for the password store file
        /// </summary>
        public const string PASSWORD_FILENAME = "paloma.plmkey";

        /// <summary>
        /// The default purchase link
        /// </summary>
        public const string BUY_LINK = "http://www.vendor.example/paloma/purchase.html";

        /// <summary>
        /// The name of the icon pack directory
        /// </summary>
        public const string IMAGEPACK_DIR = "IconPack";
        /// <summary>
        /// Represent the default string encoding of a file.
        /// </summary>
        public static readonly Encoding ENCODING = System.Text.Encoding.UTF8;

        /// <summary>
        /// The LiteSettings instance to use
        /// </summary>
        static LiteSettings GarreZaApplication
        {
            get
            {
                // A new settings object is built on every access, so changes made by a caller do
                // not persist into the next read.
                LiteSettings configuration = new LiteSettings(Config.APPNAME);
                configuration.WebStoreID = "YOUR_WEBSTORE_ID";
                configuration.SKU = "YOUR_SKU";
                configuration.PublisherKey = "YOUR_PUBLISHER_KEY";
                configuration.PreviewCertificate = "";
                configuration.ActivationSet = "YOUR_ACTIVATION_SET";
                configuration.SerialNumberInit = "PALOMDB";
                configuration.LayoutCertificate = "";
                return configuration;
            }
        }

        public static ApplicationInfo AppInfo
        {
            get
            {
                return new ApplicationInfo(
                    APPNAME, APPNAME, APPKEY,
                    AppVersion, Build, APPURL);
            }
        }

        /// <summary>
        /// Creates the application's LiveRoutine
        /// </summary>
        /// <returns>The LiveRoutine</returns>
        public static LiveRoutine LiveRoutines
        {
            get
            {
                LiteSettings config = GarreZaApplication;
                RegistryOptions reg = new RegistryOptions();
                // The casts assume the registry options return strings or null; any other type
                // throws InvalidCastException.
                string serial = (string)reg.SerialNumber;
                string serialName = (string)reg.SerialNumberName;
                config.SerialInfo = new ActivationInfo(serial, serialName);
                // CodeBase is a file URI, and its directory name still begins with the URI scheme.
                string startupPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                // Substring(6) strips the leading "file:\" left by GetDirectoryName on a CodeBase
                // URI; this assumes a local path with exactly that prefix, and a network-share URI
                // would be cut wrongly.
                string clientDLL = Path.Combine(startupPath.Substring(6), "eWebClient.dll");
                return new LiveRoutine(config, clientDLL);
            }
        }

        /// <summary>
        /// Returns the application's version as a string.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                // Only Major.Minor is shown, so version 2.5.1234.0 yields "2.5", with the build
                // number returned separately by Build.
                StringBuilder version = new StringBuilder();
                version.Append(Assembly.GetExecutingAssembly().
                    GetName().Version.Major);
                version.Append('.');
                version.Append(Assembly.GetExecutingAssembly().
                    GetName().Version.Minor);
                return version.ToString();
            }
        }

        /// <summary>
        /// Returns the application's build number.
        /// </summary>
        public static string Build
        {
            get
            {
                // For version 2.5.1234.0 this returns "1234".
                return Convert.ToString(
                    Assembly.GetExecutingAssembly().GetName().Version.Build);
            }
        }
    }
}
