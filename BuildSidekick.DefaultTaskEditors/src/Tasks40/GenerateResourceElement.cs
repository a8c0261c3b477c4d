/*
 * Presents the parameters of the Framework 4.0 GenerateResource task as string properties for a
 * property grid. Each property keeps no state of its own: its getter and setter pass the matching
 * name constant to GetAttributeValue and SetAttributeValue, so every value lives as an attribute
 * on the task's XML node. Attributes on each property choose how the grid edits it, such as a
 * folder or file picker, a multi-file picker, or the yes/no converter. GetOutputParameters builds
 * a separate table naming the task outputs that other parts of a script can use.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;


namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Opens for both the short and the fully qualified task name.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, new string[] { "GenerateResource", "Microsoft.Build.Tasks.GenerateResource" }), HelpAttribute("c0aff32f-f2cc-46f6-9c3e-a5c9f8f912b1")]
    public class GenerateResourceElement : TaskElement
    {
        #region Constants...
        // Used both by the read-only FilesWritten property and as a key in GetOutputParameters.
        private const string cFilesWrittenAttribute = "FilesWritten"; //Read Only
        // Each constant is the exact XML attribute name. One constant serves both the getter and
        // the setter, so a misspelling would read and write an attribute the task does not know,
        // with no error raised here.
        private const string cOutputResourcesAttribute = "OutputResources";
        private const string cNeverLockTypeAssembliesAttribute = "NeverLockTypeAssemblies";
        private const string cReferencesAttribute = "References";
        private const string cPublicClassAttribute = "PublicClass";
        private const string cSourcesAttribute = "Sources";
        private const string cStateFileAttribute = "StateFile";
        private const string cStronglyTypedClassNameAttribute = "StronglyTypedClassName";
        private const string cStronglyTypedFilenameAttribute = "StronglyTypedFilename";
        private const string cStronglyTypedLanguageAttribute = "StronglyTypedLanguage";
        private const string cStronglyTypedNamespaceAttribute = "StronglyTypedNamespace";
        private const string cUseSourcePathAttribute = "UseSourcePath";
        

        // These two constants back the AdditionalInputs and StronglyTypedManifestPrefix properties
        // further down.
        private const string cAdditionalInputsAttribute = "AdditionalInputs";
        private const string cStronglyTypedManifestPrefixAttribute = "StronglyTypedManifestPrefix";

        // These constants back the tool and file-tracking settings, from SdkToolsPath through
        // TrackerSdkPath, which are declared first in the property list below.
        private const string cSdkToolsPath = "SdkToolsPath";
        private const string cExecuteAsTool = "ExecuteAsTool";
        private const string cEnvironmentVariables = "EnvironmentVariables";
        private const string cExcludedInputPaths = "ExcludedInputPaths";
        private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
        private const string cTrackFileAccess = "TrackFileAccess";
        private const string cTrackerLogDirectory = "TrackerLogDirectory";
        private const string cToolArchitecture = "ToolArchitecture";
        private const string cTrackerFrameworkPath = "TrackerFrameworkPath";
        private const string cTrackerSdkPath = "TrackerSdkPath";

        #endregion

        #region Parameter Access...


        // The folder picker writes the chosen path as plain text, and the getter returns whatever
        // text the attribute holds.
        [Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string SdkToolsPath
        {
            get { return GetAttributeValue(cSdkToolsPath); }
            set { SetAttributeValue(cSdkToolsPath, value); }
        }

        // The value stays a string and the converter only offers the yes/no choices, so text that
        // is neither is still stored and shown as written.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ExecuteAsTool
        {
            get { return GetAttributeValue(cExecuteAsTool); }
            set { SetAttributeValue(cExecuteAsTool, value); }
        }

        // Free text with no picker or check; the setter writes the typed string to the attribute
        // unchanged.
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

        [Category("Input Parameters")]
        public string ExcludedInputPaths
        {
            get { return GetAttributeValue(cExcludedInputPaths); }
            set { SetAttributeValue(cExcludedInputPaths, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MinimalRebuildFromTracking
        {
            get { return GetAttributeValue(cMinimalRebuildFromTracking); }
            set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TrackFileAccess
        {
            get { return GetAttributeValue(cTrackFileAccess); }
            set { SetAttributeValue(cTrackFileAccess, value); }
        }

        [Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerLogDirectory
        {
            get { return GetAttributeValue(cTrackerLogDirectory); }
            set { SetAttributeValue(cTrackerLogDirectory, value); }
        }

        // Plain text: nothing here limits the value to a known architecture name.
        [Category("Input Parameters")]
        public string ToolArchitecture
        {
            get { return GetAttributeValue(cToolArchitecture); }
            set { SetAttributeValue(cToolArchitecture, value); }
        }

        // TrackerFrameworkPath and TrackerSdkPath both use the folder picker, like
        // TrackerLogDirectory.
        [Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerFrameworkPath
        {
            get { return GetAttributeValue(cTrackerFrameworkPath); }
            set { SetAttributeValue(cTrackerFrameworkPath, value); }
        }

        [Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerSdkPath
        {
            get { return GetAttributeValue(cTrackerSdkPath); }
            set { SetAttributeValue(cTrackerSdkPath, value); }
        }













        // AdditionalInputs has no picker, so several entries must be typed into the one string by
        // hand.
        [Category("Input Parameters")]
        public string AdditionalInputs
        {
            get { return GetAttributeValue(cAdditionalInputsAttribute); }
            set { SetAttributeValue(cAdditionalInputsAttribute, value); }
        }
        [Category("Input Parameters")]
        public string StronglyTypedManifestPrefix
        {
            get { return GetAttributeValue(cStronglyTypedManifestPrefixAttribute); }
            set { SetAttributeValue(cStronglyTypedManifestPrefixAttribute, value); }
        }
        
        // No setter and ReadOnly(true), so the grid shows the value but cannot change it; only a
        // change to the XML itself alters it.
        [Category("Input Parameters"), ReadOnly(true), Output]
        public string FilesWritten
        {
            get { return GetAttributeValue(cFilesWrittenAttribute); }
        }

        // Unlike FilesWritten, OutputResources has a setter, so the grid can both show it and
        // change it. It is also one of the two names GetOutputParameters reports.
        [Category("Input Parameters"), Output]
        public string OutputResources
        {
            get { return GetAttributeValue(cOutputResourcesAttribute); }
            set { SetAttributeValue(cOutputResourcesAttribute, value); }
        }

        // A yes/no choice stored as text; clearing the value is left to SetAttributeValue.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NeverLockTypeAssemblies
        {
            get { return GetAttributeValue(cNeverLockTypeAssembliesAttribute); }
            set { SetAttributeValue(cNeverLockTypeAssembliesAttribute, value); }
        }

        // References gets no picker, unlike Sources, so assembly paths are entered as plain text.
        [Category("Input Parameters")]
        public string References
        {
            get { return GetAttributeValue(cReferencesAttribute); }
            set { SetAttributeValue(cReferencesAttribute, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string PublicClass
        {
            get { return GetAttributeValue(cPublicClassAttribute); }
            set { SetAttributeValue(cPublicClassAttribute, value); }
        }

        // Required marks the one parameter the task cannot run without; the editor lets the user
        // pick several files at once.
        [Category("Input Parameters"), Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor)), Required]
        public string Sources
        {
            get { return GetAttributeValue(cSourcesAttribute); }
            set { SetAttributeValue(cSourcesAttribute, value); }
        }

        // Reads the same Sources attribute a second time so it can be listed as an output under
        // the name Sources; it has no setter, so edits go through the Sources property only.
        [DisplayName(cSourcesAttribute), Output]
        public string Sources_Output
        {
            get { return GetAttributeValue(cSourcesAttribute); }
        }


        // StateFile uses the single-file picker, while Sources uses the multi-file one, so only
        // one path is expected here.
        [Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string StateFile
        {
            get { return GetAttributeValue(cStateFileAttribute); }
            set { SetAttributeValue(cStateFileAttribute, value); }
        }

        // The four StronglyTyped properties that follow are plain text with no cross-check between
        // them. For example, a class name can be set without a file name or language.
        [Category("Input Parameters")]
        public string StronglyTypedClassName
        {
            get { return GetAttributeValue(cStronglyTypedClassNameAttribute); }
            set { SetAttributeValue(cStronglyTypedClassNameAttribute, value); }
        }

        [Category("Input Parameters")]
        public string StronglyTypedFilename
        {
            get { return GetAttributeValue(cStronglyTypedFilenameAttribute); }
            set { SetAttributeValue(cStronglyTypedFilenameAttribute, value); }
        }

        [Category("Input Parameters")]
        public string StronglyTypedLanguage
        {
            get { return GetAttributeValue(cStronglyTypedLanguageAttribute); }
            set { SetAttributeValue(cStronglyTypedLanguageAttribute, value); }
        }

        [Category("Input Parameters")]
        public string StronglyTypedNamespace
        {
            get { return GetAttributeValue(cStronglyTypedNamespaceAttribute); }
            set { SetAttributeValue(cStronglyTypedNamespaceAttribute, value); }
        }

        // A yes/no choice kept as a string, like the other boolean-style parameters in this class.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseSourcePath
        {
            get { return GetAttributeValue(cUseSourcePathAttribute); }
            set { SetAttributeValue(cUseSourcePathAttribute, value); }
        }


        #endregion

        #region Methods...


        // Passes the parent, the XML node and its comments straight to the base class. The class
        // adds no fields, so every property reads the node given here.
        public GenerateResourceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        // FilesWritten and OutputResources are the outputs reported here; Sources_Output is marked
        // Output yet left off this table.
        public override Hashtable GetOutputParameters()
        {
            // A new table is built on each call, so a caller that changes it cannot affect later
            // calls.
            Hashtable output = new Hashtable();

            // Both outputs are flagged false, the value the other editors use for single-valued
            // outputs. Hashtable.Add throws on a repeated key, so each name must appear only once
            // here.
            output.Add(cFilesWrittenAttribute, false);
            output.Add(cOutputResourcesAttribute, false);            

            return output;
        }

        #endregion
 
    }
}
