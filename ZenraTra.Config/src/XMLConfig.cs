using System;
using System.IO;
using System.Diagnostics;

namespace ZenraTra.Config
{
    /// <summary>
    /// Class for reading and writing system settings as XML
    /// </summary>
    /// <example>
	/// 	Constructor: <c>XMLConfig cfg = new XMLConfig(@"c:\MyCompany\MyProgram\Settings.xml");</c>
	///		Constructor 2: <c>XMLConfig cfg = new XMLConfig();</c>
	/// </example>
    public class XMLConfig : UtilitySerializer
    {
        #region Static Variables
        /// <summary>
        /// Get/Set the path to the settings file
        /// </summary>
        public static string ConfigurationPath { get; set; }
        /// <summary>
        /// Include version number in path
        /// </summary>
        public static bool ApplyVersionInfo { get; set; }
        /// <summary>
        /// Default filename
        /// </summary>
        public static string SettingsFileNameDefault { get; set; }

        #endregion
        #region Housekeeping
        /// <summary>
        /// Static Constructor
        /// </summary>
        static XMLConfig()
        {
            // These statics are read whenever a path is built, so change them before the first
            // load or save.
            ConfigurationPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			ApplyVersionInfo = true;
            SettingsFileNameDefault = "Settings.xml";
        }

        #endregion
        #region Construction
        /// <summary>
        /// Provide internal access to path to my documents\[app.name]\[version]
        /// </summary>
        /// <returns>string</returns>
        public static string FolderPathDefault()
        {
            string path = ConfigurationPath;

            // Creates each level as needed, giving Documents\[app name]\[version] when
            // ApplyVersionInfo is set.
            path = Path.Combine(path, DefaultApplicationName);
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            if (ApplyVersionInfo)
            {
                // With the full version in the path, each build keeps its own settings folder.
                path = Path.Combine(path, DefaultVersion);
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// default file path is <c>SpecialFolder.Personal\[appname]\[version]\Settings.xml</c>
        /// </remarks>
        public XMLConfig() : base(SettingsFileNameDefault) { SetCreationInfo();}

        /// <summary>
        /// Constructor 2
        /// </summary>
        /// <param name="sSettingsFileName">Path and filename to settings file (e.g. c:\tmp\Settings.xml)</param>
        public XMLConfig(string sSettingsFileName) : base(sSettingsFileName) {}
        #endregion

        #region UtilitySerializer Inheritance
        /// <summary>
        /// File Path
        /// </summary>
        /// <returns>file path as a string</returns>
        /// <remarks>
        /// default file path is SpecialFolder.Personal\[appname]\[version]
        /// </remarks>
        public override string DefaultDocumentFileNamePath()
        {
            // A path that was already loaded takes precedence, so a save goes back to the file it
            // was read from.
            if (LoadedDocumentPath != null && LoadedDocumentPath.Length > 0) return LoadedDocumentPath;
            string path = FolderPathDefault();
            return Path.Combine(path, DocumentFileName);
        }

        /// <summary>
        /// Version check
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks>
        /// compare major/minor version information
        /// </remarks>
        protected override bool IsCompatibleVersion()
        {
            if(String.IsNullOrEmpty(DefaultVersion)) return false;
            if (String.IsNullOrEmpty(VersionInformation)) return false;
            string[] sDef = DefaultVersion.Split('.');
            string[] sDoc = VersionInformation.Split('.');
            if (sDoc.Length != 4 || sDef.Length != 4) return false;
            return (sDoc[0] == sDef[0] && sDoc[1] == sDef[1]);
        }

        /// <summary>
        /// verify identity
        /// </summary>
        protected override void VerifyIdentity()
        {
            string currentApplication = DefaultApplicationName;
            string documentApplication = ApplicationName;
            // Ordinal and case-sensitive: application names that differ only in case are rejected.
            if (0 != String.Compare(documentApplication, currentApplication))
            {
                Trace.WriteLine(String.Format("XMLConfig: document from application {0} loaded into application {1}", documentApplication, currentApplication));
                throw new ApplicationException("XMLConfig: loaded document is not from this application ");
            }
            string instanceType = GetType().Name;
            string documentType = DocumentTypeName;
            // The document type must equal the runtime class name, so a subclass cannot load a
            // file written by the base class.
            if (0 != String.Compare(documentType, instanceType))
            {
                Trace.WriteLine(String.Format("XMLConfig: document type {0} loaded into document type {1}", documentType, instanceType));
                throw new ApplicationException("XMLConfig: loaded document is not of same type");
            }
            // The version check comes last; it throws when either version is missing or not in
            // four parts.
            if (!IsCompatibleVersion())
            {
                Trace.WriteLine(String.Format("XMLConfig: document from version {0} loaded into application version {1}", VersionInformation, DefaultVersion));
                throw new ApplicationException(String.Format("XMLConfig: document version incompatibilty: file is {0}, application is {1}.", VersionInformation, DefaultVersion));
            }
        }
        #endregion
    }

}
