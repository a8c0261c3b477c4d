/*
 * Holds the application-wide settings as a lazily created singleton backed by a per-user
 * "user.config" XML file under the application data folder. Load, or BeginLoad and EndLoad for a
 * background call, make sure the folder and file exist. When the file is missing or cannot be
 * read, they write the bundled default file, then read the ApplicationConfiguration element into
 * the singleton. LoadLicense reads the License element the same way, falling back to an older
 * "2.0" folder. Save and SaveLicenseFromXml replace only the inner XML of one element in the
 * existing file and keep the rest of the file. The static _fileName is shared by all of these and
 * is set only by Load and LoadLicense.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using BuildSidekick.Core.Properties;
using BuildSidekick.Protection;
using System.Xml.Serialization;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Configuration
{
    [Serializable]
    public class BuildSidekickConfiguration
    {
        private const string cVersionFormat = "v{0}";
        private const string cUserConfigFile = "user.config";
        private const string cAppConfig = "ApplicationConfiguration";
        private const string cLicense = "License";

        private static BuildSidekickConfiguration _instance;

        private delegate void LoadDelegate();

        private static string _fileName;

        private ApplicationConfiguration _applicationConfiguration;
        /// <summary>
        /// Empty array used only as the lock object for creating the singleton.
        /// </summary>
        private static readonly int[] SyncRoot = new int[0];

        private static LoadDelegate _load;

        public static BuildSidekickConfiguration Instance
        {
            get
            {
                lock (SyncRoot)
                {
                    // The lock keeps two threads from each creating an instance on first access.
                    return _instance ?? (_instance = new BuildSidekickConfiguration());
                }
            }
        }

        /// <summary>
        /// Null until Load runs, which replaces it with a new empty list.
        /// </summary>
        public static List<LogMessage> Messages { get; private set; }

        public License License { get; set; }
      
        public ApplicationConfiguration ApplicationConfiguration { 
            get { return _applicationConfiguration; } 
            set { _applicationConfiguration = value; }
        }

        public BuildSidekickConfiguration()
        {
            License = new License();
            _applicationConfiguration = new ApplicationConfiguration();
            // The defaults set here stay in effect until Load replaces ApplicationConfiguration
            // with one read from the file.
            _applicationConfiguration.AddStandartTaskEditors();
            _applicationConfiguration.AddExtensionPackUsingTasks();
            _applicationConfiguration.FillStandartLoggersConfigurationList();
        }

        /// <summary>
        /// Built from the application data folder, the company and product names, and "v" plus the
        /// major version, e.g. version 3.1 gives "...\Company\Product\v3". It returns an empty
        /// string when the assembly version is unavailable.
        /// </summary>
        public static string GetConfigFolder()
        {
            if (AssemblyInfo.AssemblyVersion == null)
            {
                return String.Empty;
            }
            string folder = String.Format(cVersionFormat, AssemblyInfo.AssemblyVersion.Major);
            string configFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AssemblyInfo.AssemblyCompany, AssemblyInfo.AssemblyProduct, folder);
            return configFolder ?? String.Empty;
        }

        private static void SetFileName()
        {
            _fileName = Path.Combine(GetConfigFolder(), cUserConfigFile);
        }

        /// <summary>
        /// A missing file, or a License element that cannot be read, leaves the default license in
        /// place, because every exception is swallowed.
        /// </summary>
        public static void LoadLicense()
        {
            SetFileName();
            string filePath = BuildSidekickConfiguration._fileName;
            if (!File.Exists(filePath))
            {
                filePath = GetPreviousVersionConfigPath();
            }
            if (!File.Exists(filePath))
            {
                return;
            }
            try
            {
                License license = DeserializeXmlNode<License>(filePath, cLicense);
                if (license != null)
                {
                    Instance.License = license;
                }
            }
            catch
            {
            }
        }

        private static string GetPreviousVersionConfigPath()
        {
            string configPath = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), 
                                                             AssemblyInfo.AssemblyCompany, AssemblyInfo.AssemblyProduct, "2.0", cUserConfigFile });
            return configPath ?? String.Empty;
        }

        /// <summary>
        /// Needs _fileName from an earlier Load or LoadLicense and an existing file. Only the first
        /// License element's contents are replaced, and any failure leaves the file as it was.
        /// </summary>
        public static void SaveLicenseFromXml(XmlDocument xmlDoc)
        {
            if (!File.Exists(_fileName))
            {
                return;
            }
            try
            {
                XmlDocument userDoc = new XmlDocument();
                userDoc.XmlResolver = null;
                userDoc.Load(_fileName);
                XmlNode licNode = userDoc.SelectSingleNode("//License");
                XmlNode newLicNode = xmlDoc.SelectSingleNode("//License");

                if (licNode == null || newLicNode == null)
                {
                    return;
                }
                licNode.InnerXml = newLicNode.InnerXml;
                userDoc.Save(_fileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// When GetConfigFolder returns an empty string, _fileName is just "user.config", its
        /// directory part is empty, and Load returns without touching disk. A file that fails to
        /// deserialize is overwritten with defaults, and the defaults already set on the instance
        /// are kept.
        /// </summary>
        public static void Load()
        {
            Messages = new List<LogMessage>();
            SetFileName();
            string configPath = Path.GetDirectoryName(_fileName);
            if (configPath.Length == 0)
            {
                return;
            }
            if (!Directory.Exists(configPath))
            {
                Directory.CreateDirectory(configPath);
            }
            if (!File.Exists(_fileName))
            {
                SaveDefault();
            }
            try
            {
                ApplicationConfiguration applicationConfiguration = DeserializeXmlNode<ApplicationConfiguration>(_fileName, cAppConfig);
                if (applicationConfiguration != null)
                {
                    Instance.ApplicationConfiguration = applicationConfiguration;
                }
            }
            catch
            {
                SaveDefault();
            }
        }

        /// <summary>
        /// XmlResolver is null, so the loader resolves no external DTDs or entities. The first
        /// element with the given name anywhere in the document is deserialized as T. It returns
        /// null when no such element exists, and other errors reach the caller.
        /// </summary>
        private static T DeserializeXmlNode<T>(string xmlFilePath, string nodeName) where T : class
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFilePath);
            XmlNode node = xmlDoc.SelectSingleNode("//" + nodeName);
            if (node == null)
            {
                return null;
            }
            string nodeXML = node.OuterXml;
            StringReader reader = new StringReader(nodeXML);
            return serializer.Deserialize(reader) as T;
        }

        /// <summary>
        /// Writes the bundled default text first, so that Save finds an ApplicationConfiguration
        /// element to merge into.
        /// </summary>
        private static void SaveDefault()
        {
            using (StreamWriter configWriter = new StreamWriter(_fileName))
            {
                configWriter.Write(Resources.user);
                configWriter.Flush();
            }
            Instance.Save();
        }

        /// <summary>
        /// Runs Load on a thread-pool thread through the delegate's BeginInvoke. EndLoad must be
        /// given the returned result to wait for it and to receive any exception.
        /// </summary>
        public static IAsyncResult BeginLoad()
        {
            _load = Load;
            return _load.BeginInvoke(null, null);
        }

        public static void EndLoad(IAsyncResult ar)
        {
            if (_load == null)
            {
                return;
            }
            _load.EndInvoke(ar);
        }

        /// <summary>
        /// Serializes the whole object in memory, then copies only its ApplicationConfiguration
        /// contents into the file's element of that name. Other elements in the file, such as
        /// License, are kept as stored. If either document lacks that element, the file is not
        /// written.
        /// </summary>
        public void Save()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(BuildSidekickConfiguration));
            MemoryStream stream = new MemoryStream();
            XmlWriter xmlWriter = XmlWriter.Create(stream);
            xmlSerializer.Serialize(xmlWriter, this);
            xmlWriter.Flush();
            xmlWriter.Close();
            stream.Position = 0;
            XmlDocument newUserDoc = new XmlDocument();
            newUserDoc.XmlResolver = null;
            newUserDoc.Load(stream);

            XmlDocument userDoc = new XmlDocument();
            userDoc.XmlResolver = null;
            userDoc.Load(_fileName);
            XmlNode userAppConfigNode = userDoc.SelectSingleNode("//ApplicationConfiguration");
            XmlNode newUserAppConfigNode = newUserDoc.SelectSingleNode("//ApplicationConfiguration");
            if (userAppConfigNode == null || newUserAppConfigNode == null)
            {
                return;
            }
            userAppConfigNode.InnerXml = newUserAppConfigNode.InnerXml;
            userDoc.Save(_fileName);
        }
    }
}
