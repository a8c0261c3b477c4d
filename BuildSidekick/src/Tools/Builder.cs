using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Construction;
using Microsoft.Build.Evaluation;
using Microsoft.Build.Execution;
using Microsoft.Build.Framework;
using Microsoft.Build.Logging;

namespace BuildSidekick.Tools
{
    /// <summary>
    /// Provides MSBuild build facility. The class must be MarshalByRef object in order for BuildSidekick to call custom loggers.
    /// </summary>
    public class Builder : MarshalByRefObject
    {
        /// <summary>
        /// Defines the callback for build completion
        /// </summary>
        /// <param name="success">Overall result</param>
        /// <param name="e">Exception</param>
        public delegate void BuildCallback(bool success, Exception e);

        /// <summary>
        /// Callback for overall build completion
        /// </summary>
        public BuildCallback BuildCompleteCallback { get; set; }

        /// <summary>
        /// Gets the collection of standart loggers configurations
        /// </summary>
        public IEnumerable<StandartLoggerConfiguration> StandartLoggers { get; set; }

        /// <summary>
        /// Gets the xml project representation
        /// </summary>
        public string Xml { get; set; }

        /// <summary>
        /// Gets the full project file path
        /// </summary>
        public string FullFileName { get; set; }

        /// <summary>
        /// Gets the collection of custom loggers configurations
        /// </summary>
        public IEnumerable<LoggerConfiguration> LoggersConfiguration { get; set; }

        /// <summary>
        /// Gets the collection of environmental properties
        /// </summary>
        public PropertyConfigurationInfo EnvironmentProperties { get; set; }

        /// <summary>
        /// Gets the collection of project properties
        /// </summary>
        public IEnumerable<PropertyConfiguration> ProjectProperties { get; set; }

        /// <summary>
        /// Gets the selected build targets
        /// </summary>
        public string[] BuildTargets { get; set; }

        /// <summary>
        /// Gets the collection of global properties
        /// </summary>
        public IEnumerable<PropertyConfiguration> GlobalProperties { get; set; }

        /// <summary>
        /// Gets the Console logger write handler 
        /// </summary>
        public WriteHandler ConsoleWriteHandler { get; set; }

        /// <summary>
        /// Gets the Console logger color set handler
        /// </summary>
        public ColorSetter ColorSet { get; set; }

        /// <summary>
        /// Gets the Console logger color reset handler
        /// </summary>
        public ColorResetter ColorReset { get; set; }

        /// <summary>
        /// Gets the Build Order logger event handler
        /// </summary>
        public BuildOrderLogger.BuildOrderWriteHandler BuildOrderWriteHandler { get; set; }

        /// <summary>
        /// Gets the Error/Warning logger event handler
        /// </summary>
        public ErrorWarningLogger.ErrorWarningWriteHandler ErrorWarningWriteHandler { get; set; }

        /// <summary>
        /// Gets the Stop build logger event handler
        /// </summary>
        public StopLogger.StopHandler StopHandler { get; set; }

        /// <summary>
        /// Gets the Debug logger event handler
        /// </summary>
        public DebugLogger.DebugWriteHandler DebugWriteHandler { get; set; }

        /// <summary>
        /// Overrides the MarshalByRef method so that the remote object never expires
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // Returning null gives this object no lease, so it stays reachable across the app
            // domain boundary for as long as the domain lives.
            return null;
        }

        /// <summary>
        /// Performs build
        /// </summary>
        public void Build()
        {
            // Create the logger array
            var loggers = new List<ILogger>();

            // First attach executable defined logger
            InitializeStandartLoggers(loggers);

            // Addtionaly attach custom loggers that users selected
            InitializeCustomLoggers(loggers);

            // Build
            BuildWithBuildManager(loggers);
        }

        /// <summary>
        /// Performs build with build manager
        /// </summary>
        private void BuildWithBuildManager(IEnumerable<ILogger> loggers)
        {
            // First gather the global properties
            IDictionary<string, string> properties = new Dictionary<string, string>();
            // Global, environment and project properties share one dictionary, so a name that
            // appears twice, in one list or across lists, makes Add throw.
            foreach (var p in GlobalProperties)
            {
                // A null global value becomes an empty string. Environment and project values are
                // added as given.
                properties.Add(p.Name, p.Value ?? "");
            }

            // Incorporate the environmental variables
            foreach (var variable in EnvironmentProperties)
            {
                properties.Add(variable.Key, variable.Value);
            }

            // Add project properties
            foreach (var p in ProjectProperties)
            {
                properties.Add(p.Name, p.Value);
            }

            // Create the build execution
            if (_buildManager == null)
            {
                // The default manager is reused for every build, so CancelBuild and the completion
                // callback act on the same instance.
                _buildManager = BuildManager.DefaultBuildManager;
            }

            // The same properties and loggers are given to the collection and to the build.
            // Toolsets are read from the configuration file and the registry.
            var projectCollection = new ProjectCollection(properties, loggers,
                ToolsetDefinitionLocations.ConfigurationFile | ToolsetDefinitionLocations.Registry);

            // Load the project from its xml representation
            ProjectRootElement projectRoot;
            using (var reader = XmlReader.Create(new StringReader(Xml)))
            {
                try
                {
                    // The project is parsed from the in-memory text rather than the file, so edits
                    // that are not saved yet are the ones built.
                    projectRoot = ProjectRootElement.Create(reader);
                    // Setting the path lets relative imports and the project directory properties
                    // resolve as if the file were loaded from disk.
                    projectRoot.FullPath = FullFileName;
                }
                catch (Exception e)
                {
                    // Parse errors go to the callback instead of being thrown, and no build is
                    // started.
                    BuildCompleteCallback(false, e);
                    return;
                }
            }

            // Create the project instance
            try
            {
                // The instance is kept after the build so the GetEvaluated methods can read from
                // it. They need a Build call to have reached this line first.
                _projectInstance = new ProjectInstance(projectRoot, properties, projectRoot.ToolsVersion, projectCollection);
            }
            catch (Exception e)
            {
                BuildCompleteCallback(false, e);
                return;
            }

            // Create the build request
            // No targets means the project's default targets: Mono's MSBuild builds nothing for an
            // empty list (and throws for null), so they are named here.
            var buildRequest = new BuildRequestData(_projectInstance, BuildTargets != null && BuildTargets.Length > 0 ? BuildTargets : _projectInstance.DefaultTargets.ToArray());

            // Prepare for the build
            var buildParameters = new BuildParameters
            {
                MaxNodeCount = Environment.ProcessorCount,
                Loggers = loggers,
                UseSynchronousLogging = true
            };

            // BeginBuild must come before PendBuildRequest. The matching EndBuild runs in the
            // completion callback below.
            _buildManager.BeginBuild(buildParameters);

            // Build async and register the callback function
            var submission = _buildManager.PendBuildRequest(buildRequest);
            submission.ExecuteAsync(
                buildSubmission =>
                {
                    // Locking on the manager keeps the result report and EndBuild together, so
                    // they don't interleave with another thread that locks the same object.
                    lock (_buildManager)
                    {
                        // The caller is told the result before EndBuild runs.
                        // BuildResult.Exception is passed on as it is.
                        BuildCompleteCallback(
                            buildSubmission.BuildResult.OverallResult == BuildResultCode.Success,
                            buildSubmission.BuildResult.Exception);

                        // EndBuild closes the session opened by BeginBuild, so the next Build can
                        // begin a new one.
                        _buildManager.EndBuild();
                    }
                }, null);
        }

        /// <summary>
        /// Cancels the current build
        /// </summary>
        public void CancelBuild()
        {
            // The manager is null until the first Build gets past property gathering, and then
            // there is nothing to cancel.
            _buildManager?.CancelAllSubmissions();
        }

        /// <summary>
        /// Initializes the standart MSBuild loggers
        /// </summary>
        /// <param name="loggers">Loggers collection</param>
        private void InitializeStandartLoggers(List<ILogger> loggers)
        {
            // Only console configurations produce a logger here. Other configuration types in the
            // list are skipped.
            foreach (var configuration in StandartLoggers)
            {
                var consoleConfiguration = configuration as ConsoleLoggerConfiguration;
                if (consoleConfiguration != null)
                {
                    // Create the logger
                    var consoleLogger = new ConsoleLogger(consoleConfiguration.Verbosity, ConsoleWriteHandler, ColorSet, ColorReset);

                    // Configure
                    if (consoleConfiguration.PerformanceSummary)
                        consoleLogger.Parameters += cConsoleLoggerParameterPerformanceSummary;
                    // The parameters are appended as text, and the first two constants end in ';'.
                    // With all three flags set, the result is
                    // "PerformanceSummary;NoSummary;NoItemAndPropertyList".
                    if (consoleConfiguration.NoSummary)
                        consoleLogger.Parameters += cConsoleLoggerParameterNoSummary;
                    // This constant has no trailing ';', so it must stay the last one appended.
                    if (consoleConfiguration.NoItems)
                        consoleLogger.Parameters += cConsoleLoggerParameterNoItems;

                    // Add it
                    loggers.Add(consoleLogger);
                }
            }


            // Next attach the error/warning logger to present errors and warnings on the grid
            loggers.Add(new ErrorWarningLogger(LoggerVerbosity.Detailed, ErrorWarningWriteHandler));

            // Finally attach the build order logger
            loggers.Add(new BuildOrderLogger(LoggerVerbosity.Detailed, BuildOrderWriteHandler));

            // Create the logger that stops build
            loggers.Add(new StopLogger(StopHandler));

            // And finally the debug logger only if a debug handler is set
            if (DebugWriteHandler != null)
            {
                // The stop, error/warning and build order loggers are always attached. The debug
                // logger is attached only when a handler is set.
                loggers.Add(new DebugLogger(DebugWriteHandler));
            }
        }

        /// <summary>
        /// Initializes the custom loggers
        /// </summary>
        /// <param name="loggers">Loggers collection</param>
        private void InitializeCustomLoggers(List<ILogger> loggers)
        {
            // Create the assembly browser
            var assemblyBrowser = new AssemblyBrowser();

            // Process all custom loggers
            foreach (var configuration in LoggersConfiguration)
            {
                // Load the logger only if it's active
                if (configuration.Active && assemblyBrowser.Load(null, configuration.Path))
                {
                    // Get the logger from the assembly
                    var loggerType = assemblyBrowser.GetAssemblyLogger(configuration.Name);

                    // A logger name that is not found in its assembly is skipped without an error.
                    if (loggerType == null) continue;

                    // Create the logger
                    var loggerCtor = loggerType.GetConstructor(Type.EmptyTypes);
                    // The type needs a public parameterless constructor. If it has none,
                    // loggerCtor is null.
                    var customLogger = loggerCtor.Invoke(new object[0]) as ILogger;

                    // Configure it
                    customLogger.Parameters = configuration.Parameters;
                    // Parameters and verbosity come from the user's configuration and replace
                    // whatever the constructor set.
                    customLogger.Verbosity = configuration.Verbosity;

                    // Custom loggers are added after the built-in ones.
                    loggers.Add(customLogger);
                }
            }
        }

        /// <summary>
        /// Gets the evaluated project properties
        /// </summary>
        /// <param name="properties">Project properties</param>
        /// <returns></returns>
        public DataTable GetEvaluatedProperties(IList<string> properties)
        {
            // Create the return table 
            var table = new DataTable();

            // Create the columns
            table.Columns.Add(new DataColumn("Name"));
            table.Columns.Add(new DataColumn("Value"));

            // Each entry is expected in the form "$(Name)" and at least three characters long. The
            // name is taken by dropping the first two characters and the last one.
            foreach (var p in properties)
            {
                // Filter out the $()
                var val = p.Substring(2, p.Length - 3);

                //Get the property from the project
                DataRow row = table.NewRow();
                row["Name"] = val;
                // GetPropertyValue returns an empty string for a property that is not defined, so
                // unknown names still produce a row.
                row["Value"] = _projectInstance.GetPropertyValue(val);

                // Add the row
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Gets the evaluated project items
        /// </summary>
        /// <param name="items">Project items</param>
        /// <returns></returns>
        public DataTable GetEvaluatedItems(IList<string> items)
        {
            // Create the return table 
            var table = new DataTable();

            // Create the columns
            table.Columns.Add(new DataColumn("Name"));
            table.Columns.Add(new DataColumn("Value"));

            // Each entry is expected in the form "@(Type)". For example, "@(Compile)" has length
            // 10, and Substring(2, 7) gives "Compile".
            foreach (var i in items)
            {
                // Filter out the @()
                var val = i.Substring(2, i.Length - 3);

                // Locking the item collection keeps another thread that locks the same collection
                // from running while it is enumerated.
                lock (_projectInstance.Items)
                {
                    // Get the item from project 
                    foreach (var item in _projectInstance.GetItems(val))
                    {
                        DataRow row = table.NewRow();
                        // One row is added per matching item, so one requested type can give zero
                        // or many rows.
                        row["Name"] = item.ItemType;
                        row["Value"] = item.EvaluatedInclude;

                        table.Rows.Add(row);
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Gets the evaluated project properties
        /// </summary>
        /// <returns></returns>
        public DataTable GetEvaluatedProperties()
        {
            // Create the return table 
            var table = new DataTable();

            // Create the columns
            table.Columns.Add(new DataColumn("Name"));
            table.Columns.Add(new DataColumn("Value"));

            // Get the properties
            var properties = _projectInstance.Properties.ToArray();

            foreach (var p in properties)
            {
                //Get the property from the project
                DataRow row = table.NewRow();
                row["Name"] = p.Name;
                row["Value"] = p.EvaluatedValue;

                // Add the row
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Gets the evaluated project items
        /// </summary>
        /// <returns></returns>
        public DataTable GetEvaluatedItems()
        {
            // Create the return table 
            var table = new DataTable();

            // Create the columns
            table.Columns.Add(new DataColumn("Name"));
            table.Columns.Add(new DataColumn("Value"));


            // Any failure while reading the items is traced, and the rows gathered so far are
            // still returned.
            try
            {
                // Get the items
                var items = _projectInstance.Items.ToArray();

                foreach (var i in items)
                {
                    // Get the item from project 
                    DataRow row = table.NewRow();
                    row["Name"] = i.ItemType;
                    row["Value"] = i.EvaluatedInclude;

                    table.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                // The error goes only to the trace log. The caller gets a table that may be
                // partial or empty.
                Logger.TraceEvent(TraceEventType.Error, e.Message);
            }

            return table;
        }


        private const string cConsoleLoggerParameterPerformanceSummary = "PerformanceSummary;";
        private const string cConsoleLoggerParameterNoSummary = "NoSummary;";
        /// <summary>
        /// There is no trailing separator here, unlike the other two parameter constants.
        /// </summary>
        private const string cConsoleLoggerParameterNoItems = "NoItemAndPropertyList";
        private BuildManager _buildManager;
        private ProjectInstance _projectInstance;
    }
}
