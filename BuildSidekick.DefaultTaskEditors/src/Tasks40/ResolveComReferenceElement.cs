using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Resolves COM references. </para>
	/// </summary>
	/// 
	/// <property name="DelaySign">Boolean\. Specifies whether to delay sign the assembly using only the public portion of the strong name key. </property>
	/// 
	/// <property name="EnvironmentVariables">String\. Gets or sets the set of environment variables to be passed to the SDK tools that are spawned. </property>
	/// 
	/// <property name="ExecuteAsTool">Boolean\. Gets or sets a value indicating whether to execute the tool after logo is suppressed. </property>
	/// 
	/// <property name="IncludeVersionInInteropName">Boolean\. Gets or sets the decision to include the library's version number in the Primary 
	/// Interop Assembly name for COM or ActiveX references. If true, names have 'v' and the major and minor version of the referenced typelib prepended
	/// to the CLR namespace, which prevents collisions with other types.  If false, users cannot build multiple versions of the same library without
	/// merging the generated Primary Interop Assemblies. </property>
	/// 
	/// <property name="KeyContainer">String\. The name of the cryptographic key container to sign the output assembly with.  </property>
	/// 
	/// <property name="KeyFile">String\. Specifies the name of the key pair file to sign the output assembly with.  </property>
	/// 
	/// <property name="NoClassMembers">Boolean\. Specifies whether or not to include members in the declarations of the main interfaces
	/// of classes that are being imported. If true, no members are added to the interfaces of coclasses. If false, UUID, UUIDObj and CreateInstance
	/// are added.  </property>
	/// 
	/// <property name="ResolvedAssemblyReferences">[Output] String\. Gets or sets the .NET assemblies that must be referenced by the project. 
	/// These are the primary assemblies generated from the reference resolution process. If a type library imports successfully, the resolver 
	/// examines the project to determine whether a wrapper already exists, creates one if it doesn't, and returns the wrapper in the ResolvedAssemblyReferences property.
	/// Otherwise, the type library reference can't be resolved, and the ResolvedFiles property returns empty.  </property>
	/// 
	/// <property name="ResolvedFiles">[Output] String\. Gets or sets the set of resolved COM Primary Interop Assembly references that were 
	/// successfully exported. This includes the locations of corresponding type library references and static COM references because all 
	/// static COM references are resolved to their primary or general Primary Interop Assemblies.  </property>
	/// 
	/// <property name="ResolvedModules">[Output] String\. Gets or sets the set of COM modules that were converted to netmodules.  </property>
	/// 
	/// <property name="SdkToolsPath">String\. Gets or sets the path to the SDK tools.  </property>
	/// 
	/// <property name="StateFile">String\. Specifies the file that stores assembly dependency information.
	/// This file is read, if there is no error and the resolved assembly reference inputs are unchanged,
	/// then this method does nothing. If there are any errors reading this file, it will be deleted. If the
	/// task runs, the file is rewritten at the end of successful execution. </property>
	/// 
	/// <property name="TargetFrameworkVersion">String\. Gets or sets the .NET framework version to import the reference to.  </property>
	/// 
	/// <property name="TargetProcessorArchitecture">String\. Specifies the target platform for the tool. If this parameter is not set, 
	/// the tool uses the type library's default setting.  </property>
	/// 
	/// <property name="TypeLibFiles">String\. Gets or sets the set of items that represent COM type libraries to be resolved.  </property>
	/// 
	/// <property name="TypeLibNames">String\. Identifies type libraries for which to resolve references.  </property>
	/// 
	/// <property name="WrapperOutputDirectory">String\. Gets or sets the directory relative will the Assembly Wrappers will be placed.
	/// When creating interop assemblies, WrapperOutputDirectory is the directory to receive the output from registering a type library.  
	/// </property>
    /// 
	[Associate(RuntimeVersion.Framework40, new string[] { "ResolveComReference", "Microsoft.Build.Tasks.ResolveComReference" })]
    [Help("c9bf5fcf-6453-40ea-b50f-a212adc3e9b5")]
	public class ResolveComReferenceElement : TaskElement
	{
		// Attribute names for the ResolveComReference task element. They must match the task's
		// parameter names exactly, because every accessor uses them as the XML attribute key.
		private const string cDelaySign = "DelaySign";
		private const string cKeyFile = "KeyFile";
		private const string cKeyContainer = "KeyContainer";
		private const string cNoClassMembers = "NoClassMembers";
		private const string cResolvedAssemblyReferences = "ResolvedAssemblyReferences";
		private const string cResolvedFiles = "ResolvedFiles";
		private const string cResolvedModules = "ResolvedModules";
		private const string cStateFile = "StateFile";
		private const string cTypeLibFiles = "TypeLibFiles";
		private const string cTypeLibNames = "TypeLibNames";
		private const string cWrapperOutputDirectory = "WrapperOutputDirectory";
		private const string cEnvironmentVariables = "EnvironmentVariables";
		private const string cIncludeVersionInInteropName = "IncludeVersionInInteropName";
		private const string cTargetProcessorArchitecture = "TargetProcessorArchitecture";
		private const string cExecuteAsTool = "ExecuteAsTool";
		private const string cSdkToolsPath = "SdkToolsPath";
		// The declaration order has no effect; each property chooses its constant by name.
		private const string cTargetFrameworkVersion = "TargetFrameworkVersion";
        
        /// <summary>String\. Gets or sets the set of environment variables to be passed to the SDK tools that are spawned.  </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            // Raw attribute text; several variables are kept in one string and not parsed here.
            get { return base.GetAttributeValue(cEnvironmentVariables); }
            set { base.SetAttributeValue(cEnvironmentVariables, value); }
        }

        /// <summary>Boolean\. Gets or sets the decision to include the library's version number in the Primary 
        /// Interop Assembly name for COM or ActiveX references. If true, names have 'v' and the major and minor version of the referenced typelib prepended
        /// to the CLR namespace, which prevents collisions with other types.  If false, users cannot build multiple versions of the same library without
        /// merging the generated Primary Interop Assemblies. </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IncludeVersionInInteropName
        {
            // String-backed boolean, so a property reference can stand in for true/false.
            get { return base.GetAttributeValue(cIncludeVersionInInteropName); }
            set { base.SetAttributeValue(cIncludeVersionInInteropName, value); }
        }
        
        /// <summary>String\. Specifies the target platform for the tool. If this parameter is not set, 
	    /// the tool uses the type library's default setting.  </summary>
        [Category("Input Parameters")]
        public string TargetProcessorArchitecture
        {
            // Free text; when it is empty, nothing here supplies a platform.
            get { return base.GetAttributeValue(cTargetProcessorArchitecture); }
            set { base.SetAttributeValue(cTargetProcessorArchitecture, value); }
        }

        ///<summary>Boolean\. Gets or sets a value indicating whether to execute the tool after logo is suppressed. </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ExecuteAsTool
        {
            // String-backed boolean, stored as written.
            get { return base.GetAttributeValue(cExecuteAsTool); }
            set { base.SetAttributeValue(cExecuteAsTool, value); }
        }

        /// <summary>String\. Gets or sets the path to the SDK tools.  </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string SdkToolsPath
        {
            // The folder picker only helps pick a path; the stored value is plain text.
            get { return base.GetAttributeValue(cSdkToolsPath); }
            set { base.SetAttributeValue(cSdkToolsPath, value); }
        }

        /// <summary>String\. Gets or sets the .NET framework version to import the reference to.  </summary>
        [Category("Input Parameters")]
        public string TargetFrameworkVersion
        {
            // Free text; this class does not check the version format.
            get { return base.GetAttributeValue(cTargetFrameworkVersion); }
            set { base.SetAttributeValue(cTargetFrameworkVersion, value); }
        }

        /// <summary>Boolean\.Specifies whether to delay sign the assembly using only the public portion of the strong name key. </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DelaySign
		{
			// String-backed boolean; whether it fits with KeyFile or KeyContainer is not checked
			// here.
			get { return base.GetAttributeValue(cDelaySign); }
			set { base.SetAttributeValue(cDelaySign, value); }
		}

        /// <summary>String\. Specifies the name of the key pair file to sign the output assembly with.  </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			// The file picker stores the key file path only; the file is never opened here.
			get { return base.GetAttributeValue(cKeyFile); }
			set { base.SetAttributeValue(cKeyFile, value); }
		}

        /// <summary>String\. The name of the cryptographic key container to sign the output assembly with.  </summary>
        [Category("Input Parameters")]
        public string KeyContainer
		{
			// Plain text container name, stored as written.
			get { return base.GetAttributeValue(cKeyContainer); }
			set { base.SetAttributeValue(cKeyContainer, value); }
		}

        /// <summary>Boolean\. Specifies whether or not to include members in the declarations of the main interfaces
        /// of classes that are being imported. If true, no members are added to the interfaces of coclasses. If false, UUID, UUIDObj and CreateInstance
        /// are added. </summary> 
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoClassMembers
		{
			// String-backed boolean, stored as written.
			get { return base.GetAttributeValue(cNoClassMembers); }
			set { base.SetAttributeValue(cNoClassMembers, value); }
		}

        ///<summary>
        /// [Output] String\. Gets or sets the .NET assemblies that must be referenced by the project. 
        /// These are the primary assemblies generated from the reference resolution process. If a type library imports successfully, the resolver 
        /// examines the project to determine whether a wrapper already exists, creates one if it doesn't, and returns the wrapper in the ResolvedAssemblyReferences property.
        /// Otherwise, the type library reference can't be resolved, and the ResolvedFiles property returns empty.  </summary>
        [Output()]
        [Category("Input Parameters")]
        public string ResolvedAssemblyReferences
		{
			// Output parameter, but with a setter and no ReadOnly mark, so it can be edited in the
			// grid as well.
			get { return base.GetAttributeValue(cResolvedAssemblyReferences); }
			set { base.SetAttributeValue(cResolvedAssemblyReferences, value); }
		}

        /// <summary>
        ///[Output] String\. Gets or sets the set of resolved COM Primary Interop Assembly references that were 
        ///successfully exported. This includes the locations of corresponding type library references and static COM references because all 
        ///static COM references are resolved to their primary or general Primary Interop Assemblies. 
        /// </summary>
        [Output()]
        [Category("Input Parameters")]
        public string ResolvedFiles
		{
			// Output with a setter; it is listed in GetOutputParameters.
			get { return base.GetAttributeValue(cResolvedFiles); }
			set { base.SetAttributeValue(cResolvedFiles, value); }
		}

        /// <summary>
        /// [Output] String\. Gets or sets the set of COM modules that were converted to netmodules.  
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string ResolvedModules
		{
			// Output with a setter; it is listed in GetOutputParameters.
			get { return base.GetAttributeValue(cResolvedModules); }
			set { base.SetAttributeValue(cResolvedModules, value); }
		}

        /// <summary>
        /// String\. Specifies the file that stores assembly dependency information.
        /// This file is read, if there is no error and the resolved assembly reference
        /// inputs are unchanged, then this method does nothing. If there are any errors
        /// reading this file, it will be deleted. If the task runs, the file is rewritten at the
        /// end of successful execution.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string StateFile
		{
			// Same attribute name and picker as the StateFile on the ResolveAssemblyReference
			// element, but held on this element's own node.
			get { return base.GetAttributeValue(cStateFile); }
			set { base.SetAttributeValue(cStateFile, value); }
		}

        /// <summary>
        /// String\. Gets or sets the set of items that represent COM type libraries to be resolved.  
        /// </summary>
        [Category("Input Parameters")]
        public string TypeLibFiles
		{
			// Raw attribute text; several type libraries are kept in one string.
			get { return base.GetAttributeValue(cTypeLibFiles); }
			set { base.SetAttributeValue(cTypeLibFiles, value); }
		}

        /// <summary>
        /// String\. Identifies type libraries for which to resolve references.
        /// </summary>
        [Category("Input Parameters")]
        public string TypeLibNames
		{
			// Raw attribute text, stored as written.
			get { return base.GetAttributeValue(cTypeLibNames); }
			set { base.SetAttributeValue(cTypeLibNames, value); }
		}

        /// <summary>String\. Gets or sets the directory relative will the Assembly Wrappers will be placed.
        /// When creating interop assemblies, WrapperOutputDirectory is the directory to receive the output from registering a type library.  </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string WrapperOutputDirectory
		{
			// The folder picker only helps pick a path; the directory is never created or checked
			// here.
			get { return base.GetAttributeValue(cWrapperOutputDirectory); }
			set { base.SetAttributeValue(cWrapperOutputDirectory, value); }
		}

		// Only forwards to the base element, which owns the XML node.
		public ResolveComReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

        /// <summary>
        /// Gets the list of parameters of this Task element that are outputs.
        /// </summary>
        /// <returns>The table of this element's output parameters.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table on every call; Hashtable.Add throws on a duplicate key.
            Hashtable Parameters = new Hashtable();
            // The three outputs are listed, all with false.
            Parameters.Add(cResolvedAssemblyReferences, false);
            Parameters.Add(cResolvedModules, false);
            Parameters.Add(cResolvedFiles, false);
            return Parameters;
        }
	}
}
