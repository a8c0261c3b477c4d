using System;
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
	/// Provides a programming object model for the Copy task contained in msbuild
	/// </summary>
	/// <remarks>
	/// This class was automatically generated.
	/// <para/>
	/// The original task documentation is as follows:
	/// <para/>
	/// Copies a set of files to a destination folder.
	/// <para/>
	/// <para>
	/// Task Parameters</para>
	/// <table><tr><td>Parameter</td>
	/// <td>Description</td>
	/// </tr><tr><td>DestinationFiles</td>
	/// <td>Set of destination files SourceFiles will be copied to; number of files must
	/// correspond to number of files in SourceFiles.</td>
	/// </tr><tr><td>DestinationFolder</td>
	/// <td>Folder to copy the files to; if the folder does not exist at the time of copying
	/// it will be created automatically.</td>
	/// </tr><tr><td>SkipUnchangedFiles</td>
	/// <td>If set to True, only the changed/non-existent files will be copied.
	/// <para>Note that if True, files whose timestamps are exactly the same as the source
	/// files' will be deemed unchanged; if False, files whose timestamps are exactly
	/// the same as the source files' will deemed changed (MSBuild 3.5 and earlier).</para>
	/// </td>
	/// </tr><tr><td>SourceFiles</td>
	/// <td>Set of source files to be copied.</td>
	/// </tr><tr><td>OverwriteReadOnlyFiles</td>
	/// <td>Optional parameter, will overwrite readonly files if set to true (MSBuild
	/// 3.5 and greater).</td>
	/// </tr><tr><td>Retries</td>
	/// <td>Optional, This indicates how many times to retry on a locked file. Only valid
	/// for MSBuild 4.0 and greater</td>
	/// </tr><tr><td>RetryDelayMilliseconds</td>
	/// <td>Optional, This indicates how long to wait before retrying on locked file.
	/// Only valid for MSBuild 4.0 and greater</td>
	/// </tr><tr><td>UseHardlinksIfPossible</td>
	/// <td>Optional, This indicates if we will try to create a hard link rather than
	/// copying. Only valid for MSBuild 4.0 and greater</td>
	/// </tr></table>
	/// </remarks>
	[AssociateAttribute(RuntimeVersion.Framework40, "Copy", "Microsoft.Build.Tasks.Copy")]
	[Help("a46ba9da-3e4e-4890-b4ea-09a099b6bc40")]
	public class CopyElement : TaskElement
	{
		#region private attribute constants

		/// <summary>
		/// CopiedFiles is an output, and it is the only constant here without a setter behind it.
		/// </summary>
		private const String cCopiedFilesAttribute = "CopiedFiles";
		private const String cDestinationFilesAttribute = "DestinationFiles";
		private const String cDestinationFolderAttribute = "DestinationFolder";
		private const String cSkipUnchangedFilesAttribute = "SkipUnchangedFiles";
		private const String cSourceFilesAttribute = "SourceFiles";
		private const String cOverwriteReadOnlyFilesAttribute = "OverwriteReadOnlyFiles";
		/// <summary>
		/// Retries, RetryDelayMilliseconds and UseHardlinksIfPossible are not in the
		/// Description-attributed group below. The grid shows them without description text.
		/// </summary>
		private const string cRetries = "Retries";
		private const string cRetryDelayMilliseconds = "RetryDelayMilliseconds";
		private const string cUseHardlinksIfPossible = "UseHardlinksIfPossible";

		#endregion

		#region public properties

		/// <summary>
		/// Optional: Retries (string)
		/// </summary>
		[Category("Input Parameters")]
		public string Retries
		{
			// Retries is free text with no integer check. A bad value only shows up when the task
			// runs.
			get { return GetAttributeValue(cRetries); }
			set { SetAttributeValue(cRetries, value); }
		}

		/// <summary>
		/// Optional: RetryDelayMilliseconds (string)
		/// </summary>
		[Category("Input Parameters")]
		public string RetryDelayMilliseconds
		{
			// The unit is milliseconds, as the name says. This is not validated here either.
			get { return GetAttributeValue(cRetryDelayMilliseconds); }
			set { SetAttributeValue(cRetryDelayMilliseconds, value); }
		}

		/// <summary>
		/// Optional: UseHardlinksIfPossible (string)
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseHardlinksIfPossible
		{
			get { return GetAttributeValue(cUseHardlinksIfPossible); }
			set { SetAttributeValue(cUseHardlinksIfPossible, value); }
		}
        
		/// <summary>
		/// Optional parameter CopiedFiles of type items
		/// </summary>
		/// <remarks>Files that were successfully copied</remarks>
		[Category("Input Parameters")]
		[Description("Files that were successfully copied")]
		[Output]
		[ReadOnly(true)]
		public string CopiedFiles
		{
			// ReadOnly with no setter, so the grid shows CopiedFiles but cannot change it.
			get { return GetAttributeValue(cCopiedFilesAttribute); }
		}

		/// <summary>
		/// Optional parameter DestinationFiles of type items
		/// </summary>
		/// <remarks>Set of destination files SourceFiles will be copied to; number of files must correspond to number of files in SourceFiles</remarks>
		[Category("Input Parameters")]
		[Description("Set of destination files SourceFiles will be copied to; number of files must correspond to number of files in SourceFiles")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string DestinationFiles
		{
			// The multi-file picker writes a list whose length should match SourceFiles. Nothing
			// here compares the two counts.
			get { return GetAttributeValue(cDestinationFilesAttribute); }
			set { SetAttributeValue(cDestinationFilesAttribute, value); }
		}

		/// <summary>
		/// Optional parameter DestinationFolder of type string
		/// </summary>
		/// <remarks>Folder to copy the files to; if the folder does not exist at the time of copying it will be created automatically</remarks>
		[Category("Input Parameters")]
		[Description("Folder to copy the files to; if the folder does not exist at the time of copying it will be created automatically")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string DestinationFolder
		{
			// The folder picker stores a directory path. The task itself creates the folder if it
			// is missing, so a non-existent path is accepted here.
			get { return GetAttributeValue(cDestinationFolderAttribute); }
			set { SetAttributeValue(cDestinationFolderAttribute, value); }
		}

		/// <summary>
		/// Optional parameter SkipUnchangedFiles of type bool
		/// </summary>
		/// <remarks>If set to True, only the changed/non-existent files will be copied.
		/// <para>Note that if True, files whose timestamps are exactly the same as the source
		/// files' will be deemed unchanged; if False, files whose timestamps are exactly
		/// the same as the source files' will deemed changed (MSBuild 3.5 and earlier).</para></remarks>
		[Category("Input Parameters")]
		[Description("If set to True, only the changed/non-existent files will be copied")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string SkipUnchangedFiles
		{
			get { return GetAttributeValue(cSkipUnchangedFilesAttribute); }
			set { SetAttributeValue(cSkipUnchangedFilesAttribute, value); }
		}

		/// <summary>
		/// Required parameter SourceFiles of type items
		/// </summary>
		/// <remarks>Set of source files to be copied</remarks>
		[Category("Input Parameters")]
		[Description("Set of source files to be copied")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		[Required]
		public string SourceFiles
		{
			// Required only flags the parameter in the grid. The setter still accepts an empty
			// value.
			get { return GetAttributeValue(cSourceFilesAttribute); }
			set { SetAttributeValue(cSourceFilesAttribute, value); }
		}

		/// <summary>
		/// Optional parameter OverwriteReadOnlyFiles of type bool
		/// </summary>
		/// <remarks>Optional parameter, will overwrite readonly files if set to true (MSBuild 3.5 and greater).</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string OverwriteReadOnlyFiles
		{
			// This constant's name ends in File while the attribute value is
			// OverwriteReadOnlyFiles. Only the value reaches the XML.
			get { return GetAttributeValue(cOverwriteReadOnlyFilesAttribute); }
			set { SetAttributeValue(cOverwriteReadOnlyFilesAttribute, value); }
		}
        
        #endregion
        
		#region constructors

		/// <summary>
		/// Create a new instance of this task using the specified <paramref name="parent"/>, <paramref name="node"/> and <paramref name="comments"/>.
		/// </summary>
		public CopyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		#endregion
	}
}
