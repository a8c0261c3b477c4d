using System;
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
	/// Provides a programming object model for the AspNetCompiler task contained in msbuild
	/// </summary>
	/// <remarks>
	/// This class was automatically generated.
	/// <para/>
	/// The original task documentation is as follows:
	/// <para/>
	/// Compiles an ASP .NET web application.
	/// <para/>
	/// <para>
	/// Task Parameters</para>
	/// <table><tr><td>Parameter</td>
	/// <td>Description</td>
	/// </tr><tr><td>AllowPartiallyTrustedCallers</td>
	/// <td>Optional bool. True if the AllowPartiallyTrustedCallersAttribute (APTCA) should
	/// be emitted in the compiled assembly. If false, calling code that has only partial
	/// trust will not be allowed to call methods in this assembly.</td>
	/// </tr><tr><td>Clean</td>
	/// <td>Optional bool. True to indicate that any existing files in the output target
	/// should be removed before compiling begins. By default, this is False and the
	/// new files are simply overwritten as necessary by compiler.</td>
	/// </tr><tr><td>Debug</td>
	/// <td>Optional bool. True to indicate that debug symbols should be compiled into
	/// the build output. The default is false.</td>
	/// </tr><tr><td>DelaySign</td>
	/// <td>Optional bool. Indicates that the assembly should be signed by delayed signing.</td>
	/// </tr><tr><td>ExitCode</td>
	/// <td>Output only int. Exit code returned from the compile tool. Zero indicates
	/// success, non-zero indicates failure.</td>
	/// </tr><tr><td>FixedNames</td>
	/// <td>Optional bool. Compiles the web application into a single, fixed-name main
	/// assembly (2.0+ only). The default is false, which indicates that the web application
	/// is compiled into several assemblies with version numbers. Note that setting this
	/// to true does not add version numbers to the individual page assemblies.</td>
	/// </tr><tr><td>Force</td>
	/// <td>Optional bool. True to indicate that the component should always be built.
	/// The default is false.</td>
	/// </tr><tr><td>KeyContainer</td>
	/// <td>Optional string. A string that refers to an MSCAPI key container installed
	/// on the build machine that contains the key pair with which to sign the output
	/// assembly.</td>
	/// </tr><tr><td>KeyFile</td>
	/// <td>Optional string. A string representing the file system path to a sn -k generated Strong
	/// Name KeyFile with which to sign the output assembly.</td>
	/// </tr><tr><td>MetabasePath</td>
	/// <td>Optional string. The IIS metabase path of the application.</td>
	/// </tr><tr><td>PhysicalPath</td>
	/// <td>Optional string. The physical path of the application.</td>
	/// </tr><tr><td>TargetPath</td>
	/// <td>Optional string. The target path to place the output files.</td>
	/// </tr><tr><td>Timeout</td>
	/// <td>Optional string. A string representing the timeout for the compile. If the
	/// task cannot complete within the specified amount of time the exit code will equal
	/// -2. When not specified the timeout is infinite.</td>
	/// </tr><tr><td>ToolPath</td>
	/// <td>Optional string. The path to the tool to execute. If not specified a default
	/// path will be searched.</td>
	/// </tr><tr><td>Updateable</td>
	/// <td>Optional bool. Allows file updates on the target path to proceed without
	/// recompiling the entire source web application.</td>
	/// </tr><tr><td>VirtualPath</td>
	/// <td>Optional string. The virtual path of the application.</td>
	/// </tr></table>
	/// </remarks>
	[AssociateAttribute(RuntimeVersion.Framework40, "AspNetCompiler", "Microsoft.Build.Tasks.AspNetCompiler")]
	[Help("f811c019-a67b-4d54-82e6-e29549496f6e")]
	public class AspNetCompilerElement : TaskElement
	{
		#region private attribute constants

		/// <summary>
		/// Each constant is the exact XML attribute name read from and written to the task element.
		/// Renaming one changes which attribute the property edits, so it must keep the task
		/// parameter's spelling.
		/// </summary>
		private const String cAllowPartiallyTrustedCallersAttribute = "AllowPartiallyTrustedCallers";
		private const String cCleanAttribute = "Clean";
		private const String cDebugAttribute = "Debug";
        private const String cDelaySignAttribute = "DelaySign";
		private const String cExitCodeAttribute = "ExitCode";
		private const String cFixedNamesAttribute = "FixedNames";
		private const String cForceAttribute = "Force";
		private const String cKeyContainerAttribute = "KeyContainer";
		private const String cKeyFileAttribute = "KeyFile";
		private const String cMetabasePathAttribute = "MetabasePath";
		private const String cPhysicalPathAttribute = "PhysicalPath";
		private const String cTargetPathAttribute = "TargetPath";
		private const String cTimeoutAttribute = "Timeout";
		private const String cToolPathAttribute = "ToolPath";
		private const String cUpdateableAttribute = "Updateable";
		private const String cVirtualPathAttribute = "VirtualPath";
		/// <summary>
		/// TargetFrameworkMoniker and the four constants below are not in the parameter table
		/// above. They are still stored as plain attributes, the same way as the documented
		/// parameters.
		/// </summary>
		private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";

		/// <summary>
		/// These three get the boolean picker but are still stored as strings, so any attribute
		/// text is kept as written.
		/// </summary>
		private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		private const string cUseCommandProcessor = "UseCommandProcessor";
		private const string cEchoOff = "EchoOff";
		/// <summary>
		/// EnvironmentVariables has no special editor, so whatever text the user types goes
		/// straight into the attribute.
		/// </summary>
		private const string cEnvironmentVariables = "EnvironmentVariables";

		#endregion
        
		#region public properties

		/// <summary>
		/// Optional: TargetFrameworkMoniker (string)
		/// </summary>
		[Category("Input Parameters")]
		public string TargetFrameworkMoniker
		{
			// This returns the raw attribute text, with no parsing or defaulting, so an unset
			// attribute comes back as whatever GetAttributeValue yields for a missing one.
			get { return GetAttributeValue(cTargetFrameworkMoniker); }
			set { SetAttributeValue(cTargetFrameworkMoniker, value); }
		}

		/// <summary>
		/// Optional: YieldDuringToolExecution (string)
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string YieldDuringToolExecution
		{
			// The property type is string, not bool, so the attribute can hold text other than
			// true or false. The converter only offers the choices in the grid.
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		/// <summary>
		/// Optional: UseCommandProcessor (string)
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}

		/// <summary>
		/// Optional: EchoOff (string)
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}

		/// <summary>
		/// Optional: EnvironmentVariables (string)
		/// </summary>
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}


        
		/// <summary>
		/// Optional parameter AllowPartiallyTrustedCallers of type bool
		/// </summary>
		/// <remarks>True if the AllowPartiallyTrustedCallersAttribute (APTCA) should be emitted in the compiled assembly. If false, calling code that has only partial trust will not be allowed to call methods in this assembly.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string AllowPartiallyTrustedCallers
		{
			// This is stored as text like the other boolean parameters, so the grid neither
			// normalizes nor validates it.
			get { return GetAttributeValue(cAllowPartiallyTrustedCallersAttribute); }
			set { SetAttributeValue(cAllowPartiallyTrustedCallersAttribute, value); }
		}

		/// <summary>
		/// Optional parameter Clean of type bool
		/// </summary>
		/// <remarks>True to indicate that any existing files in the output target should be removed before compiling begins. By default, this is False and the new files are simply overwritten as necessary by compiler.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Clean
		{
			get { return GetAttributeValue(cCleanAttribute); }
			set { SetAttributeValue(cCleanAttribute, value); }
		}

		/// <summary>
		/// Optional parameter Debug of type bool
		/// </summary>
		/// <remarks>True to indicate that debug symbols should be compiled into the build output. The default is false.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Debug
		{
			get { return GetAttributeValue(cDebugAttribute); }
			set { SetAttributeValue(cDebugAttribute, value); }
		}

		/// <summary>
		/// Optional parameter DelaySign of type bool
		/// </summary>
		/// <remarks>Indicates that the assembly should be signed by delayed signing.</remarks>
		[Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string DelaySign
		{
			// DelaySign is written independently of KeyFile and KeyContainer. This model does not
			// check that the combination makes sense.
			get { return GetAttributeValue(cDelaySignAttribute); }
			set { SetAttributeValue(cDelaySignAttribute, value); }
		}

		/// <summary>
		/// Optional parameter ExitCode of type int
		/// </summary>
		/// <remarks>Exit code returned from the compile tool. Zero indicates success, non-zero indicates failure.</remarks>
		[Category("Input Parameters")]
		[Output]
		[ReadOnly(true)]
		public string ExitCode
		{
			// There is no setter, and the property is marked ReadOnly. The grid shows ExitCode but
			// cannot change it, and the value is only what the project file already holds.
			get { return GetAttributeValue(cExitCodeAttribute); }
		}

		/// <summary>
		/// Optional parameter FixedNames of type bool
		/// </summary>
		/// <remarks>Compiles the web application into a single, fixed-name main
		/// assembly (2.0+ only). The default is false, which indicates that the web application
		/// is compiled into several assemblies with version numbers. Note that setting this
		/// to true does not add version numbers to the individual page assemblies.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string FixedNames
		{
			get { return GetAttributeValue(cFixedNamesAttribute); }
			set { SetAttributeValue(cFixedNamesAttribute, value); }
		}

		/// <summary>
		/// Optional parameter Force of type bool
		/// </summary>
		/// <remarks>True to indicate that the component should always be built. The default is false.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Force
		{
			get { return GetAttributeValue(cForceAttribute); }
			set { SetAttributeValue(cForceAttribute, value); }
		}

		/// <summary>
		/// Optional parameter KeyContainer of type string
		/// </summary>
		/// <remarks>A string that refers to an MSCAPI key container installed on the build machine that contains the key pair with which to sign the output assembly.</remarks>
		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainerAttribute); }
			set { SetAttributeValue(cKeyContainerAttribute, value); }
		}

		/// <summary>
		/// Optional parameter KeyFile of type string
		/// </summary>
		/// <remarks>A string representing the file system path to a sn -k generated Strong Name KeyFile with which to sign the output assembly.</remarks>
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			// The file picker fills in a single path. The text is saved as chosen and is not
			// checked for existence here.
			get { return GetAttributeValue(cKeyFileAttribute); }
			set { SetAttributeValue(cKeyFileAttribute, value); }
		}

		/// <summary>
		/// Optional parameter MetabasePath of type string
		/// </summary>
		/// <remarks>The IIS metabase path of the application.</remarks>
		[Category("Input Parameters")]
		public string MetabasePath
		{
			get { return GetAttributeValue(cMetabasePathAttribute); }
			set { SetAttributeValue(cMetabasePathAttribute, value); }
		}

		/// <summary>
		/// Optional parameter PhysicalPath of type string
		/// </summary>
		/// <remarks>The physical path of the application.</remarks>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string PhysicalPath
		{
			// The folder picker stores a directory path as text. The same picker is used for
			// TargetPath and ToolPath.
			get { return GetAttributeValue(cPhysicalPathAttribute); }
			set { SetAttributeValue(cPhysicalPathAttribute, value); }
		}

		/// <summary>
		/// Optional parameter TargetPath of type string
		/// </summary>
		/// <remarks>The target path to place the output files.</remarks>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TargetPath
		{
			get { return GetAttributeValue(cTargetPathAttribute); }
			set { SetAttributeValue(cTargetPathAttribute, value); }
		}

		/// <summary>
		/// Optional parameter Timeout of type string
		/// </summary>
		/// <remarks>A string representing the timeout for the compile. If the task cannot complete within the specified amount of time the exit code will equal -2. When not specified the timeout is infinite.</remarks>
		[Category("Input Parameters")]
		public string Timeout
		{
			// Timeout is free text with no numeric check here. An unparsable value is only
			// detected when the task runs.
			get { return GetAttributeValue(cTimeoutAttribute); }
			set { SetAttributeValue(cTimeoutAttribute, value); }
		}

		/// <summary>
		/// Optional parameter ToolPath of type string
		/// </summary>
		/// <remarks>The path to the tool to execute. If not specified a default path will be searched.</remarks>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			// ToolPath uses the folder picker, so the value it offers is a directory rather than a
			// file.
			get { return GetAttributeValue(cToolPathAttribute); }
			set { SetAttributeValue(cToolPathAttribute, value); }
		}

		/// <summary>
		/// Optional parameter Updateable of type bool
		/// </summary>
		/// <remarks>Allows file updates on the target path to proceed without recompiling the entire source web application.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Updateable
		{
			get { return GetAttributeValue(cUpdateableAttribute); }
			set { SetAttributeValue(cUpdateableAttribute, value); }
		}

		/// <summary>
		/// Optional parameter VirtualPath of type string
		/// </summary>
		/// <remarks>The virtual path of the application.</remarks>
		[Category("Input Parameters")]
		public string VirtualPath
		{
			get { return GetAttributeValue(cVirtualPathAttribute); }
			set { SetAttributeValue(cVirtualPathAttribute, value); }
		}

		#endregion
        
		#region constructors

		/// <summary>
		/// Create a new instance of this task using the specified <paramref name="parent"/>, <paramref name="node"/> and <paramref name="comments"/>.
		/// </summary>
		public AspNetCompilerElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		#endregion

		#region GetOutputParameters implementation

		/// <summary>
		/// Returns a hashtable of names of output parameters for the AspNetCompiler task as keys and their values as Open/Closed states.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// A new table is built on every call, so a caller can change the returned table
			// without affecting later calls.
			Hashtable oHashtable = new Hashtable();
			// The key must be the attribute constant so that it matches the attribute name. The
			// value false is the Open/Closed state this method reports for every output.
			oHashtable.Add(cExitCodeAttribute, false);
			return oHashtable;
		}

		#endregion
	}
}
