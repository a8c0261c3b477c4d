/*
 * Holds one fixed English description for each parameter of a set of standard MSBuild tasks: Copy,
 * CreateItem, CreateProperty, Delete, Error, Exec, MakeDir, Message, MSBuild, RemoveDir, Touch and
 * Warning. Each name joins a c prefix, the task name and the parameter name with underscores, so a
 * caller picks a text by task and parameter at compile time. There is no state and no method;
 * every member is a const string.
 */
using System.Linq;

namespace BuildSidekick.DefaultTaskEditors
{
    /// <summary>
    /// Has no access modifier, so the class is internal and its constants can be referenced only
    /// from within this assembly.
    /// </summary>
    class Descriptions
    {
        public const string cCopy_CopiedFiles = "Files that were successfully copied";
        /// <summary>
        /// This text states a rule between two parameters: the number of DestinationFiles has to
        /// match the number of SourceFiles. Nothing here checks that rule; the string only
        /// describes it.
        /// </summary>
        public const string cCopy_DestinationFiles = "Set of destination files SourceFiles will be copied to; number of files must correspond to number of files in SourceFiles";
        public const string cCopy_DestinationFolder = "Folder to copy the files to; if the folder does not exist at the time of copying it will be created automatically";
        public const string cCopy_SkipUnchangedFiles = "If set to True, only the changed/non-existent files will be copied";
        public const string cCopy_SourceFiles = "Set of source files to be copied";
        /// <summary>
        /// CreateItem's Include and CreateProperty's Value each get two entries, marked _Input and
        /// _Output. The same parameter name is described once as the value it takes in and once as
        /// the name of what it creates.
        /// </summary>
        public const string cCreateItem_Include_Input = "Set of items to include in newly created item";
        public const string cCreateItem_Include_Output = "Specifies the name of item to create";
        public const string cCreateItem_AdditionalMetadata = "Additional metadata to include in created items (in the form metadataname=metadatavalue)";
        public const string cCreateItem_Exclude = "Set of items to exclude from newly created item (exclusion from items specified in Include parameter)";
        public const string cCreateProperty_Value_Input = "Value to assign to newly created property";
        public const string cCreateProperty_Value_Output = "Specifies the name of the property to create";
        public const string cDelete_DeletedFiles = "Set of files that were successfully deleted by the task";
        public const string cDelete_Files = "Set of files to delete";
        public const string cDelete_TreatErrorsAsWarnings = "If set to True, errors in deleting files are considered warnings only and do not fail the task";
        public const string cError_Code = "Specifies error code value";
        public const string cError_HelpKeyWord = "Specifies help keyword relevant for the error";
        public const string cError_Text = "Specifies text that will appear in the log";
        public const string cExec_Command = "The command to execute";
        public const string cExec_WorkingDirectory = "The working folder for the command execution";
        public const string cExec_ToolPath = "The path to load the command executable from";
        /// <summary>
        /// The unit given here is milliseconds, so a timeout of 5000 reads as five seconds.
        /// </summary>
        public const string cExec_Timeout = "The time in milliseconds after which the task will be terminated if not finished successfully beforehand";
        public const string cExec_ExitCode = "The exit code set by the command after it is finished";
        public const string cExec_IgnoreExitCode = "If set to True, exit code set by command is ignored";
        public const string cExec_Outputs = "Set of items set in the task after command execution is finished; the items are set by script and not by the command";
        public const string cMakeDir_Directories = "Set of folders to create";
        public const string cMakeDir_DirectoriesCreated = "Set of folders successfully created by the task";
        /// <summary>
        /// Importance is described as affecting both how much the message matters and its colour in
        /// the console log.
        /// </summary>
        public const string cMessage_Importance = "Importance of the message. The setting also affects the color of the message as it appears in the console log";
        public const string cMessage_Text = "Text of the message";
        public const string cMSBuild_Projects = "Set of MSBuild project files to build";
        /// <summary>
        /// Properties and Targets are both described as semicolon-delimited lists. Each property is
        /// written as name=value, for example Configuration=Release;Platform=x64.
        /// </summary>
        public const string cMSBuild_Properties = "Semicolon-delimited properties to be passed to the projects being built (every property should be in format propertyname=propertyvalue)";
        public const string cMSBuild_Targets = "Semicolon-delimited targets to be build in the projects";
        public const string cMSBuild_TargetOutputs = "Set of output items returned from built projects";
        public const string cMSBuild_StopOnFirstFailure = "If set to True, error in one of the projects stops building the remaining ones";
        public const string cMSBuild_RunEachTargetSeparately = "If set to True, every target within the project will be built separately, regardless of success/failure of previous targets";
        public const string cMSBuild_RebaseOutputs = "If set to True, relative paths in TargetOutputs will be adjusted relatively to the calling project";
        public const string cRemoveDir_Directories = "Set of folders to remove";
        public const string cRemoveDir_RemovedDirectories = "Set of folders successfully removed by the task";
        public const string cTouch_Files = "Set of files to touch";
        public const string cTouch_ForceTouch = "If set to True, forces touch even on read-only files";
        /// <summary>
        /// Touch_Time is described as needed only when a time other than the current one should be
        /// set.
        /// </summary>
        public const string cTouch_Time = "Time to set on touched files (only if different from current time is required)";
        public const string cTouch_TouchedFiles = "Set of files successfully touched by the task";
        public const string cTouch_AlwaysCreate = "If set to True, the task will create empty file for any file that does not exist";
        /// <summary>
        /// The Warning entries mirror the Error entries above. Warning_Text and Error_Text hold the
        /// same wording, so changing one leaves the other as it was.
        /// </summary>
        public const string cWarning_Code = "Specifies warning code value";
        public const string cWarning_HelpKeyWord = "Specifies help keyword relevant for the warning";
        public const string cWarning_Text = "Specifies text that will appear in the log";
    }
}
