/*
 * Holds the application's user settings as one XML-serializable object that a .NET configuration
 * section handler can build and a property grid can edit. ApplicationConfiguration sets its
 * defaults in the constructor, is rebuilt from an XML section by Create, and is copied by CloneMe,
 * which gives the copy its own lists and string collections. Helper methods append standard
 * entries (a task editor, extension pack task assemblies, a console logger) and read safe imports
 * from the registry. The property, logger and standard logger configuration classes are the list
 * elements, each with its own Clone, and the standard logger subclasses report fixed resource
 * names.
 */
namespace BuildSidekick.Configuration
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms.Design;
    using System.Xml;
    using System.Xml.Serialization;

    using Microsoft.Build.Framework;
    using Microsoft.Win32;

    using BuildSidekick.ProjectDOM;
    using BuildSidekick.Tools;
    using Editors;

    /// <summary>
    /// Attribute that ties a settings property to a DependsOn value. Below, ProxyHost and ProxyPort
    /// carry UseProxy, DaysBetweenChecks carries AutoCheckForUpdates,
    /// AutoDependenciesSearchForRawXml carries AutoDependenciesSearch, and LocalMsdnCollection
    /// carries MsdnHelpSource.
    /// </summary>
    public class PropertyDependsOnAttribute : Attribute
    {
        public PropertyDependsOnAttribute(DependsOn dependsOn)
        {
            DependsOn = dependsOn;
        }

        public DependsOn DependsOn { get; private set; }
    }

    /// <summary>
    /// The TypeConverter shapes how a property grid shows this object. Category, DisplayName and
    /// Description on the members set the grid's grouping and labels, and Browsable(false) keeps a
    /// member out of the grid while XmlSerializer still writes it.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ToolPropertiesConverter))]
    public class ApplicationConfiguration : ICloneable, IConfigurationSectionHandler
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE that GetSafeImports reads. Each value stored
        /// under this key is taken as one import path.
        /// </summary>
        private const string cSafeImportsRegistryKey = @"Software\Microsoft\VisualStudio\10.0\MSBuild\SafeImports";
        /// <summary>
        /// Name of the environment property that AddExtensionPackUsingTasks looks up to find the
        /// MSBuild extensions folder.
        /// </summary>
        private const string cMSBuildExtensionsPath32 = "MSBuildExtensionsPath32";
        [Browsable(false)]
        public System.Collections.Generic.List<ExternalEditor> ExternalEditors { get; set; }
        [Browsable(false)]
        public string ID { get; set; }
        #region General
        [Category("General")]
        [Description("Default schema version for new projects")]
        [DisplayName("Initial Schema Version")]
        public SchemaVersion InitialSchemaVersion { get; set; }
        /// <summary>
        /// XmlElement keeps the stored layout document as a nested XML element of the serialized
        /// configuration.
        /// </summary>
        [XmlElement]
        [Browsable(false)]
        public System.Xml.XmlDocument FormsLayout { get; set; }

        [DisplayName("Env Properties in Auto-Completion")]
        [Category("General")]
        [Description("Indicates if environment properties should be visible in IntelliSense window")]
        public bool ShowEnvironmentPropertiesInIntellisense { get; set; }
        #endregion

        #region MSDN Help
        [TypeConverter(typeof(LocalMsdnCollectionConverter))]
        [Description("Indicates which local MSDN collection application should use for retrieving help articles")]
        [PropertyDependsOn(DependsOn.MsdnHelpSource)]
        [Category("MSDN Help")]
        [DisplayName("Local MSDN Collection")]
        public string LocalMsdnCollection { get; set; }
        [DisplayName("Source")]
        [Description("Indicates if application should use local MSDN help collection for Help tab or get help articles via Internet from Microsoft MTPS web-service")]
        [Category("MSDN Help")]
        public MsdnHelpSource MsdnHelpSource { get; set; }
        [Browsable(false)]
        public string PreviousUpdateCheck { get; set; }
        #endregion

        #region Connection
        [Description("Indicates if application should use proxy for internet connections")]
        [DisplayName("Use Proxy")]
        [Category("Connection")]
        public bool UseProxy { get; set; }
        [Category("Connection")]
        [DisplayName("Proxy Host")]
        [Description("Proxy host using for internet connections")]
        [PropertyDependsOn(DependsOn.UseProxy)]
        public string ProxyHost { get; set; }
        /// <summary>
        /// A ushort, so the port is limited to 0 to 65535. The default of 0 is set in the
        /// constructor.
        /// </summary>
        [DisplayName("Proxy Port")]
        [Description("Proxy port using for internet connections")]
        [PropertyDependsOn(DependsOn.UseProxy)]
        [Category("Connection")]
        public ushort ProxyPort { get; set; }
        #endregion

        #region Automatic Update
        [Category("Automatic Update")]
        [Description("Indicates if application should automatically check for updates")]
        [DisplayName("Check for Updates Automatically")]
        public bool AutoCheckForUpdates { get; set; }
        /// <summary>
        /// A ushort number of days, so it cannot be negative. The constructor sets it to 30.
        /// </summary>
        [Description("How often application should check for updates")]
        [DisplayName("Period (days)")]
        [PropertyDependsOn(DependsOn.AutoCheckForUpdates)]
        [Category("Automatic Update")]
        public ushort DaysBetweenChecks { get; set; }
        #endregion

        #region Dependencies Search
        [DisplayName("Automatic Dependencies Search")]
        [Category("Dependencies Search")]
        [Description("Indicates if application should automatically search for dependencies on elements delete/rename")]
        public bool AutoDependenciesSearch { get; set; }
        [DisplayName("Dependencies Search for Raw XML")]
        [Category("Dependencies Search")]
        [Description("Indicates if application should automatically search for dependencies on elements delete in raw xml")]
        [PropertyDependsOn(DependsOn.AutoDependenciesSearch)]
        public bool AutoDependenciesSearchForRawXml { get; set; }
        #endregion

        #region extensions
        [Browsable(false)]
        public StringCollection CustomTaskEditors { get; set; }
        #endregion

        [Browsable(false)]
        public StringCollection RecentProjects { get; set; }
        [Browsable(false)]
        public StringCollection CustomImports { get; set; }
        [Browsable(false)]
        public StringCollection CustomUsingTasks { get; set; }
        [Browsable(false)]
        public List<StandartLoggerConfiguration> StandartLoggers { get; set; }
        [Browsable(false)]
        public List<LoggerConfiguration> Loggers { get; set; }
        [Browsable(false)]
        public List<PropertyConfiguration> GlobalProperties { get; set; }
        [Browsable(false)]
        public bool ShowOptionsBeforeBuild { get; set; }
        [Category("General")]
        [Editor(typeof(FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DisplayName("TFS Assemblies Path")]
        [Description("Path to folder where Team Foundation assemblies located")]
        public string TeamFoundationAssembliesDir { get; set; }

		#region Raw XML Editor
		[DisplayName("Font Family")]
		[Description("Font family the Raw XML editor uses to display its content")]
		[Category("Raw XML Editor")]
		public string FontFamily { get; set; }
		[DisplayName("Font Size")]
		[Category("Raw XML Editor")]
		[Description("Font size the Raw XML editor uses to display its content")]
		public int FontSize { get; set; }
		[Category("Raw XML Editor")]
		[Description("Font style the Raw XML editor uses to display its content")]
		[DisplayName("Font Style")]
		public FontTypes FontStyle { get; set; }
		/// <summary>
		/// XmlIgnore keeps the Font object out of serialization. The font is rebuilt from
		/// FontFamily, FontSize and FontStyle each time it is read.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Font RawXmlFont
		{
			get
			{
				// The values come from the object held by BuildSidekickConfiguration.Instance, not
				// from this object's own properties. Edits to this object's font settings show up
				// here only when this object is that instance. Bold maps to Bold, Italic maps to
				// Italic, and every other FontTypes value maps to Regular.
				var fontStyle = BuildSidekickConfiguration.Instance.ApplicationConfiguration.FontStyle == FontTypes.Bold
								? System.Drawing.FontStyle.Bold
								: BuildSidekickConfiguration.Instance.ApplicationConfiguration.FontStyle == FontTypes.Italic
								  	? System.Drawing.FontStyle.Italic
								  	: System.Drawing.FontStyle.Regular;
				// A new Font is built on every call, so each caller gets its own instance.
				return new Font(BuildSidekickConfiguration.Instance.ApplicationConfiguration.FontFamily,
				                BuildSidekickConfiguration.Instance.ApplicationConfiguration.FontSize,
								fontStyle
				       );
			}
		}
    	#endregion

        /// <summary>
        /// XmlSerializer also runs this constructor before it reads XML in Create. Elements missing
        /// from the XML therefore keep these defaults, and the collections start empty rather than
        /// null.
        /// </summary>
        public ApplicationConfiguration()
        {
            ID = null;
            GlobalProperties = new List<PropertyConfiguration>();
            Loggers = new List<LoggerConfiguration>();
            StandartLoggers = new List<StandartLoggerConfiguration>();
            ShowOptionsBeforeBuild = false;
            // Computed from environment variables each time an instance is made, including during
            // deserialization, before any stored value replaces it.
            TeamFoundationAssembliesDir = GetTFSAssembliesDir();
            RecentProjects = new StringCollection();
            CustomImports = new StringCollection();
            CustomUsingTasks = new StringCollection();
            CustomTaskEditors = new StringCollection();
            AutoDependenciesSearch = true;
            AutoDependenciesSearchForRawXml = true;
            AutoCheckForUpdates = true;
            DaysBetweenChecks = 30;
            UseProxy = false;
            ProxyHost = string.Empty;
            ProxyPort = 0;
            PreviousUpdateCheck = string.Empty;
            MsdnHelpSource = MsdnHelpSource.Internet;
            LocalMsdnCollection = string.Empty;
            ShowEnvironmentPropertiesInIntellisense = true;
            FormsLayout = new XmlDocument();
            ExternalEditors = new List<ExternalEditor>();
            InitialSchemaVersion = SchemaVersion.Framework45;
            FontFamily = "Courier New";
            FontSize = 10;
            FontStyle = FontTypes.Normal;
        }
        /// <summary>
        /// Finds the Team Foundation assemblies folder from the Visual Studio common tools
        /// environment variables. It returns an empty string when none is set, when the tools
        /// folder has no parent, or when anything throws.
        /// </summary>
        private string GetTFSAssembliesDir()
        {
            string result = string.Empty;
            try
            {
                string dev8Path = Environment.GetEnvironmentVariable("VS80COMNTOOLS");
                string dev9Path = Environment.GetEnvironmentVariable("VS90COMNTOOLS");
                string dev10Path = Environment.GetEnvironmentVariable("VS100COMNTOOLS");
                string devPath = null;
                // The newest variable wins: VS100COMNTOOLS is tried first, then VS90COMNTOOLS,
                // then VS80COMNTOOLS. A variable that is set but empty is skipped.
                if (!string.IsNullOrEmpty(dev10Path))
                {
                    devPath = dev10Path;
                }
                else if (!string.IsNullOrEmpty(dev9Path))
                {
                    devPath = dev9Path;
                }
                else if (!string.IsNullOrEmpty(dev8Path))
                {
                    devPath = dev8Path;
                }
                if (!string.IsNullOrEmpty(devPath))
                {
                    DirectoryInfo diTools = new DirectoryInfo(devPath);
                    // The variable names the tools folder, so its parent is the common folder. For
                    // example, D:\VS\Common7\Tools gives D:\VS\Common7, and the result becomes
                    // D:\VS\Common7\IDE\PrivateAssemblies. A drive root has no parent, which gives
                    // an empty result.
                    DirectoryInfo diCommon = diTools.Parent;
                    if (diCommon == null)
                        return string.Empty;
                    result = Path.Combine(diCommon.FullName, "IDE\\PrivateAssemblies");
                }
            }
            catch
            {
                // Any exception, such as one from a malformed path in the variable, yields an
                // empty path instead of failing the constructor.
                return string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Part of IConfigurationSectionHandler. parent and configContext are ignored, and the
        /// whole section node is deserialized as an ApplicationConfiguration. The node therefore
        /// has to match the element name and layout XmlSerializer uses for this type.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            XmlReader reader = new XmlNodeReader(section);
            XmlSerializer deserializer = new XmlSerializer(typeof(ApplicationConfiguration));
            return deserializer.Deserialize(reader);
        }

        /// <summary>
        /// Appends the default task editor assembly name. StringCollection keeps duplicates, so a
        /// second call adds a second entry.
        /// </summary>
        public void AddStandartTaskEditors()
        {
            CustomTaskEditors.Add("BuildSidekick.DefaultTaskEditors.dll");
        }

        /// <summary>
        /// Appends nine MSBuild Extension Pack assembly paths to CustomUsingTasks without checking
        /// for duplicates or for the files.
        /// </summary>
        public void AddExtensionPackUsingTasks()
        {
            string programFilesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "MSBuild");
            // MSBuildExtensionsPath32 from the project's environment properties is used when
            // present and non-null. Otherwise the code uses Program Files\MSBuild. For example,
            // C:\Program Files\MSBuild comes from the fallback when the key is absent.
            string extensionsPath = !ProjectDOM.Project.GetEnvironmentProperties().ContainsKey(cMSBuildExtensionsPath32)
                                        ? programFilesPath
                                        : ProjectDOM.Project.GetEnvironmentProperties()[cMSBuildExtensionsPath32] ?? programFilesPath;
            // A plain ExtensionPack folder is preferred when it exists. Otherwise the 4.0
            // subfolder is used without checking whether it exists, so C:\Program
            // Files\MSBuild\ExtensionPack\4.0\MSBuild.ExtensionPack.dll can be added for a missing
            // folder.
            string extensionPackPath = Directory.Exists(Path.Combine(extensionsPath, "ExtensionPack\\"))
                                           ? Path.Combine(extensionsPath, "ExtensionPack\\")
                                           : Path.Combine(extensionsPath, "ExtensionPack\\4.0\\");
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.BizTalk.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.Iis7.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.JSharp.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.Sql2005.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.Sql2008.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.StyleCop.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.Sync.dll"));
            CustomUsingTasks.Add(Path.Combine(extensionPackPath, "MSBuild.ExtensionPack.Tfs.dll"));
        }

        /// <summary>
        /// Adds only a console logger configuration. Calling it again adds another one, because the
        /// list is not checked first.
        /// </summary>
        public void FillStandartLoggersConfigurationList()
        {
            var consoleConfiguration = new ConsoleLoggerConfiguration();
            StandartLoggers.AddRange(new StandartLoggerConfiguration[] { consoleConfiguration });
        }

        /// <summary>
        /// Returns an empty list when the registry key is missing. Otherwise it returns one entry
        /// per value under the key, in the order the registry reports the names.
        /// </summary>
        public IEnumerable<string> GetSafeImports()
        {
            var result = new List<string>();

            var safeImportsKey = Registry.LocalMachine.OpenSubKey(cSafeImportsRegistryKey);
            if (safeImportsKey == null)
                return result;
            var valueNames = safeImportsKey.GetValueNames();
            if (valueNames == null)
                return result;
            foreach (var valueName in valueNames)
            {
                // The as cast turns a non-string registry value into a null entry rather than
                // throwing.
                result.Add(safeImportsKey.GetValue(valueName) as String);
            }
            return result;
        }
        
        #region ICloneable Members

        public object Clone()
        {
            return CloneMe();
        }

        /// <summary>
        /// MemberwiseClone first copies every property, references included. The lines that follow
        /// replace each list and string collection with a new one, so adding to or removing from
        /// the copy's collections leaves the original's untouched. Properties not reassigned here,
        /// such as FormsLayout, refer to the same object in both instances.
        /// </summary>
        public ApplicationConfiguration CloneMe()
        {
            var result = MemberwiseClone() as ApplicationConfiguration;
            

            // Elements are cloned through their own Clone methods. For standard loggers this is
            // the virtual override, so each subclass copy keeps its runtime type.
            result.GlobalProperties = GlobalProperties.Select(property => property.Clone() as PropertyConfiguration).ToList();
            result.Loggers = Loggers.Select(logger => logger.Clone() as LoggerConfiguration).ToList();
            result.StandartLoggers = StandartLoggers.Select(standartLogger => standartLogger.Clone() as StandartLoggerConfiguration).ToList();
            result.ExternalEditors = ExternalEditors.Select(editor => editor.Clone() as ExternalEditor).ToList();
            result.RecentProjects = new StringCollection();
            result.RecentProjects.AddRange(RecentProjects);
            result.CustomImports = new StringCollection();
            result.CustomImports.AddRange(CustomImports);
            result.CustomUsingTasks = new StringCollection();
            result.CustomUsingTasks.AddRange(CustomUsingTasks);
            result.CustomTaskEditors = new System.Collections.Specialized.StringCollection();
            result.CustomTaskEditors.AddRange(CustomTaskEditors);
            

            return result;
        }


        #endregion
    }
    
    /// <summary>
    /// A name and value pair stored in GlobalProperties. Both default to empty strings.
    /// </summary>
    [Serializable]
    public class PropertyConfiguration : ICloneable
    {
        #region Properties

        public string Name { get; set; }
        public string Value { get; set; }

        #endregion

        #region Constructors

        public PropertyConfiguration(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public PropertyConfiguration()
        {
            Name = string.Empty;
            Value = string.Empty;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Strings are immutable, so a new object holding the same name and value is fully
        /// independent of this one.
        /// </summary>
        public object Clone()
        {
            return new PropertyConfiguration(Name, Value);
        }

        #endregion
    }

    /// <summary>
    /// A user-defined logger entry. A new instance starts inactive with Quiet verbosity and empty
    /// name, parameters and path.
    /// </summary>
    [Serializable]
    public class LoggerConfiguration : ICloneable
    {
        #region Properties

        public string Name { get; set; }
        public bool Active { get; set; }
        public string Parameters { get; set; }
        public LoggerVerbosity Verbosity { get; set; }
        public string Path { get; set; }

        #endregion Properties

        #region Constructors

        public LoggerConfiguration(string name, bool active, string parameters, LoggerVerbosity verbosity, string path)
        {
            Name = name;
            Active = active;
            Parameters = parameters;
            Verbosity = verbosity;
            Path = path;
        }
        public LoggerConfiguration()
        {
            Name = string.Empty;
            Active = false;
            Parameters = string.Empty;
            Verbosity = LoggerVerbosity.Quiet;
            Path = string.Empty;
        }
        #endregion Constructors

        #region ICloneable Members

        public object Clone()
        {
            // Copies all five properties into a new instance.
            return new LoggerConfiguration { Active = Active, Name = Name, Parameters = Parameters, Path = Path, Verbosity = Verbosity };
        }

        #endregion ICloneable Members
    }

    /// <summary>
    /// The XmlInclude attributes let the StandartLoggers list serialize and deserialize the three
    /// subclasses by type instead of as the base class.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ErrorsWarningsLoggerConfiguration))]
    [XmlInclude(typeof(BuildOrderLoggerConfiguration))]
    [XmlInclude(typeof(ConsoleLoggerConfiguration))]
    public class StandartLoggerConfiguration : ICloneable
    {
        /// <summary>
        /// ReadOnly(true) stops a property grid from editing the name. The same applies to Active
        /// below.
        /// </summary>
        [ReadOnly(true)]
        public virtual string Name { get; set; }
        
        [ReadOnly(true)]
        public virtual bool Active { get; set; }
        
        public virtual LoggerVerbosity Verbosity { get; set; }

        /// <summary>
        /// Standard loggers start active with Normal verbosity. This is a different default from
        /// LoggerConfiguration, which starts at Quiet.
        /// </summary>
        public StandartLoggerConfiguration()
        {
            Name = string.Empty;
            Active = true;
            Verbosity = LoggerVerbosity.Normal;
        }

        /// <summary>
        /// Subclasses override this method so that cloning through a base reference keeps the
        /// concrete type.
        /// </summary>
        public virtual object Clone()
        {
            return new StandartLoggerConfiguration
            {
                Name = Name,
                Active = Active,
                Verbosity = Verbosity
            };
        }
    }

    [Serializable]
    public class ConsoleLoggerConfiguration : StandartLoggerConfiguration
    {
        /// <summary>
        /// Only the getter is overridden, so the name is always the resource text. A value assigned
        /// to Name, including the base constructor's empty string, goes to the base setter and is
        /// never returned here.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get
            {
                return Core.Properties.Resources.DefaultConsoleLoggerName;
            }
        }

        [DisplayName("Performance Summary")]
        public bool PerformanceSummary { get; set; }
        [DisplayName("No Items")]
        public bool NoItems { get; set; }
        [DisplayName("No Summary")]
        public bool NoSummary { get; set; }

        public ConsoleLoggerConfiguration()
        {
            PerformanceSummary = false;
            NoItems = false;
            NoSummary = false;
        }

        /// <summary>
        /// Copies the three console flags and Verbosity. Name needs no copy because the getter
        /// always returns the fixed resource text.
        /// </summary>
        public override object Clone()
        {
            return new ConsoleLoggerConfiguration
            {
                NoItems = NoItems,
                NoSummary = NoSummary,
                PerformanceSummary = PerformanceSummary,
                Verbosity = Verbosity
            };
        }
    }

    [Serializable]
    public class ErrorsWarningsLoggerConfiguration : StandartLoggerConfiguration
    {
        /// <summary>
        /// Returns a fixed resource name, the same way as the console logger.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get
            {
                return Core.Properties.Resources.DefaultErrorsWarningsLoggerName;
            }
        }

        public ErrorsWarningsLoggerConfiguration()
        {
        }

        /// <summary>
        /// Only Verbosity is copied, because Name is fixed by the override.
        /// </summary>
        public override object Clone()
        {
            return new ErrorsWarningsLoggerConfiguration { Verbosity = Verbosity };
        }
    }

    [Serializable]
    public class BuildOrderLoggerConfiguration : StandartLoggerConfiguration
    {
        /// <summary>
        /// Returns a fixed resource name, the same way as the other standard loggers.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get
            {
                return Core.Properties.Resources.DefaultBuildOrderLoggerName;
            }
        }

        public BuildOrderLoggerConfiguration()
        {
        }

        /// <summary>
        /// Only Verbosity is copied, because Name is fixed by the override.
        /// </summary>
        public override object Clone()
        {
            return new BuildOrderLoggerConfiguration { Verbosity = Verbosity };
        }
    }
}
