/*
 * Holds fixed English text for the program. Descriptions gathers long explanations of MSBuild
 * elements, attributes, reserved properties and application settings, while DisplayNames gathers
 * short captions for those settings. Both classes contain only const strings, with no state or
 * logic, so every value can be read without creating an instance. Each DisplayNames field shares
 * its suffix with a Descriptions field, such as cProxyHost and cDescriptionProxyHost, which pairs
 * a caption with its explanation by name alone.
 */
using System;

using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// Because every member is const, code that reads one compiles the literal into itself. Editing
    /// a text here therefore reaches other assemblies only after they are rebuilt.
    /// </summary>
    public class Descriptions
    {
        /// <summary>
        /// The texts from here to cDescriptionUsingTaskName describe project-file elements and
        /// their attributes. Each name is cDescription followed by the element or attribute
        /// described, sometimes prefixed by the element, as in cDescriptionTaskContinueOnError.
        /// </summary>
        public const string cDescriptionChoose = "Evaluates child elements to select one set of ItemGroup elements and/or PropertyGroup elements to evaluate";
        public const string cDescriptionCondition = "Condition to be evaluated";
        public const string cDescriptionTaskContinueOnError = "Defines if subsequent tasks in the Target element would continue to execute even if the current task fails";
        public const string cDescriptionDefaultTargets = "The default target or targets to be the entry point of the build if no target has been specified";
        /// <summary>
        /// The $(...) fragments are ordinary characters in this text; nothing here expands them.
        /// </summary>
        public const string cDescriptionToolsVersion = "The version of the toolset used to determine the values for $(MSBuildBinPath) and $(MSBuildToolsPath)";
        public const string cDescriptionVisualStudioVersion = "The version of Visual Studio under which this project should be considered to be running";
        public const string cDescriptionTreatAsLocalProperty = "For property names that are listed with that attribute, the property value that's specidied on the command line doesn't take precedence over the value in the project file";
        public const string cDescriptionDependsOnTarget = "The targets that must be executed before this target can execute or top level dependency analysis can occur";
        public const string cDescriptionBeforeTargets = "List of targets that this target should run before";
        public const string cDescriptionAfterTargets = "List of targets that this target should run after";
        /// <summary>
        /// These two describe element-wide values, whether the element came from an imported
        /// project and its MSBuild type, rather than one element's attribute.
        /// </summary>
        public const string cDescriptionElementImported = "Indicates whether the element belong to the imported project";
        public const string cDescriptionElementType = "The type of MSBuild element";
        public const string cDescriptionImport = "Allows a project file to import another project file or files";
        public const string cDescriptionImportProject = "The path of the project file to import";
        public const string cDescriptionInitialTargets = "The initial target or targets to be run before the targets specified in the DefaultTargets attribute";
        public const string cDescriptionItemExclude = "The file or wildcard to exclude in the item";
        public const string cDescriptionItemInclude = "The file or wildcard to include in the item";
        public const string cDescriptionItemRemove = "The file or wildcard to remove from the existing list contents";
        /// <summary>
        /// KeepMetadata and RemoveMetadata both take a semicolon-delimited list of metadata names
        /// but filter in opposite directions: one keeps only the listed names, the other drops
        /// them.
        /// </summary>
        public const string cDescriptionKeepMetadata = "If this attribute is specified, only the metadata that is specified in the semicolon-delimited list of names will be transfered from the source item to the target item";
        public const string cDescriptionRemoveMetadata = "If this attribute is specified, all metadata is transfered from the source item to the target item except metadata whose names are contained in the semicolon-delimited list of names";
        public const string cDescriptionKeepDuplicates = "The attribute specifies whether an item should be added to the target group if the item is an exact duplicate of an existing item";
        public const string cDescriptionItemMetadataName = "The name of the metadata element";
        public const string cDescriptionItemMetadataValue = "The metadata value";
        public const string cDescriptionItemName = "The name of the item element";
        /// <summary>
        /// The five MSBuildProject texts cover the project file's directory, extension, file name,
        /// full path and project name.
        /// </summary>
        public const string cDescriptionMSBuildProjectDirectory = "The directory of the MSBuild project file";
        public const string cDescriptionMSBuildProjectExtension = "The extension of the MSBuild project file";
        public const string cDescriptionMSBuildProjectFile = "The name of the MSBuild project file";
        public const string cDescriptionMSBuildProjectFullPath = "The path of the MSBuild project file";
        public const string cDescriptionMSBuildProjectName = "The name of the MSBuild project";
        public const string cDescriptionOutputItemName = "The item that receives the task's output parameter value";
        public const string cDescriptionOutputPropertyName = "The property that receives the task's output parameter value";
        public const string cDescriptionOutputTaskParameter = "The name of the task's output parameter";
        public const string cDescriptionProjectExtensionsValue = "Contains non-MSBuild information. Anything inside of a ProjectExtensions element will be ignored by MSBuild";
        public const string cDescriptionPropertyName = "The name of the property element";
        public const string cDescriptionPropertyValue = "The property value";
        public const string cDescriptionResolvedPath = "The absolute path of the assembly file";
        /// <summary>
        /// The embedded \r\n splits this text into two lines wherever line breaks are honoured: the
        /// condition first, then what a false result skips.
        /// </summary>
        public const string cDescriptionTargetCondition = "Condition to be evaluated.\r\nIf the condition evaluates to false, the target will not execute the body of the target or any targets set in the DependsOnTargets attribute";
        public const string cDescriptionTargetInputs = "The item inputs for this target. Items inside this attribute are used as the inputs in the top level dependency analysis";
        public const string cDescriptionTargetName = "The name of the target";
        public const string cDescriptionTargetOutputs = "The expected outputs of this target";
        public const string cDescriptionTaskName = "The name of the task";
        public const string cDescriptionTaskCondition = "Boolean expression the MSBuild engine uses to determine whether or not this task will be executed";
        public const string cDescriptionUsingTaskAssemblyFile = "The file path to the assembly";
        public const string cDescriptionUsingTaskAssemblyName = "The name of the assembly to load";
        public const string cDescriptionUsingTaskName = "The name of the task to reference from an assembly";

        /// <summary>
        /// From here on, the texts describe options of the application itself rather than MSBuild
        /// elements; each has a caption with the same suffix in DisplayNames below.
        /// </summary>
        public const string cDescriptionFrameworkVersion = "Specify .NET Framework version application will run on";
        public const string cDescriptionInitialSchemaVersion = "Default schema version for new projects";
        public const string cDescriptionUseProxy = "Indicates if application should use proxy for internet connections";
        public const string cDescriptionProxyHost = "Proxy host using for internet connections";
        public const string cDescriptionProxyPort = "Proxy port using for internet connections";
        public const string cDescriptionTeamFoundationAssembliesDir = "Path to folder where Team Foundation assemblies located";
        public const string cDescriptionAutoCheckForUpdates = "Indicates if application should automatically check for updates";
        /// <summary>
        /// Its caption in DisplayNames is Period (days), so the interval it describes is counted in
        /// days.
        /// </summary>
        public const string cDescriptionDaysBetweenChecks = "How often application should check for updates";
        /// <summary>
        /// These are two separate settings: the first covers dependency searches on both delete and
        /// rename, the second only deletes made in raw XML.
        /// </summary>
        public const string cDescriptionAutoDependenciesSearch = "Indicates if application should automatically search for dependencies on elements delete/rename";
        public const string cDescriptionAutoDependenciesSearchForRawXml = "Indicates if application should automatically search for dependencies on elements delete in raw xml";
        /// <summary>
        /// This text chooses between a local help collection and fetching help articles over the
        /// internet; cLocalMsdnCollection then names the local collection to use.
        /// </summary>
        public const string cDescriptionMsdnHelpSource = "Indicates if application should use local MSDN help collection for Help tab or get help articles via Internet from Microsoft MTPS web-service";
        public const string cDescriptionLocalMsdnCollection = "Indicates which local MSDN collection application should use for retrieving help articles";
        public const string cDescriptionShowEnvironmentPropertiesInIntellisense = "Indicates if environment properties should be visible in IntelliSense window";

        /// <summary>
        /// The three font texts apply to the raw XML editor and pair with the Font Family, Font
        /// Size and Font Style captions.
        /// </summary>
        public const string cDescriptionFontFamily = "Font family the Raw XML editor uses to display its content";
        public const string cDescriptionFontSize = "Font size the Raw XML editor uses to display its content";
        public const string cDescriptionFontStyle = "Font style the Raw XML editor uses to display its content";
    }

    /// <summary>
    /// Being internal, these captions are visible only inside this assembly, unlike the public
    /// Descriptions class.
    /// </summary>
    internal class DisplayNames
    {
        public const string cFrameworkVersion                       = ".NET Framework Version";
        public const string cInitialSchemaVersion                   = "Initial Schema Version";
        /// <summary>
        /// The caption is just Source; unlike its paired explanation, it does not say on its own
        /// which source is meant.
        /// </summary>
        public const string cMsdnHelpSource                         = "Source";
        public const string cLocalMsdnCollection                    = "Local MSDN Collection";
        public const string cUseProxy                               = "Use Proxy";
        public const string cProxyHost                              = "Proxy Host";
        public const string cProxyPort                              = "Proxy Port";
        public const string cTeamFoundationAssembliesDir            = "TFS Assemblies Path";
        public const string cAutoCheckForUpdates                    = "Check for Updates Automatically";
        public const string cDaysBetweenChecks                      = "Period (days)";
        public const string cAutoDependenciesSearch                 = "Automatic Dependencies Search";
        public const string cAutoDependenciesSearchForRawXml        = "Dependencies Search for Raw XML";
        /// <summary>
        /// The caption says Auto-Completion while its paired explanation says IntelliSense window;
        /// both belong to the ShowEnvironmentPropertiesInIntellisense suffix.
        /// </summary>
        public const string cShowEnvironmentPropertiesInIntellisense= "Env Properties in Auto-Completion";
        public const string cFontFamily                             = "Font Family";
        public const string cFontSize                               = "Font Size";
        public const string cFontStyle                              = "Font Style";
    }
}
