/*
 * Exposes the attributes of an AspNetCompiler task element as string properties that a property
 * grid can show and edit. Each property pairs a private constant holding the attribute name with a
 * getter and setter that call the inherited GetAttributeValue and SetAttributeValue. The class
 * therefore keeps no state of its own, and every read returns the element's current attribute
 * text. Component-model attributes pick the grid category, a boolean converter for switch-like
 * settings, and file or folder pickers for paths. GetOutputParameters names the one attribute the
 * task reports back, keyed by the same constant that the ExitCode property reads.
 */
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;


#pragma warning disable

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Help takes an identifier string. Associate takes the runtime version, the task name as
    /// written in a project, and the full type name of the task.
    /// </summary>
    [Help("f811c019-a67b-4d54-82e6-e29549496f6e")]
    [Associate(RuntimeVersion.Framework20, "AspNetCompiler", "Microsoft.Build.Tasks.AspNetCompiler")]
    public class AspNetCompilerElement : TaskElement
    {
        #region Attributes
        
        #region AllowPartiallyTrustedCallers

        /// <summary>
        /// This text is the attribute name that is read and written on the element, so changing it
        /// changes which attribute the property edits.
        /// </summary>
        private const string cAllowPartiallyTrustedCallersAttribute = "AllowPartiallyTrustedCallers";
        
        /// <summary>
        /// The value stays a string rather than a bool. The BuildSidekickBooleanConverter is only
        /// what the property grid uses to convert between that text and the choices it shows.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string AllowPartiallyTrustedCallers
        {
            // Neither accessor caches anything here, so a read right after a write returns
            // whatever the base class now holds for the attribute.
            get { return GetAttributeValue(cAllowPartiallyTrustedCallersAttribute); }
            set { SetAttributeValue(cAllowPartiallyTrustedCallersAttribute, value); }
        }

        #endregion

        #region Clean

        private const string cCleanAttribute = "Clean";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string Clean
        {
            get { return GetAttributeValue(cCleanAttribute); }
            set { SetAttributeValue(cCleanAttribute, value); }
        }

        #endregion

        #region Debug

        private const string cDebugAttribute = "Debug";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string Debug
        {
            get { return GetAttributeValue(cDebugAttribute); }
            set { SetAttributeValue(cDebugAttribute, value); }
        }

        #endregion
        #region DelaySign

        private const string cDelaySignAttribute = "DelaySign";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get { return GetAttributeValue(cDelaySignAttribute); }
            set { SetAttributeValue(cDelaySignAttribute, value); }
        }

        #endregion

        #region ExitCode

        /// <summary>
        /// ExitCode and GetOutputParameters share this constant, so the output table's key always
        /// matches the attribute the property reads.
        /// </summary>
        private const string cExitCodeAttribute = "ExitCode";
        
        /// <summary>
        /// ExitCode is marked Output and ReadOnly(true) and has no setter, so the grid shows it as
        /// not editable and this class never writes it.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        [ReadOnly(true)]
        public string ExitCode
        {
            get { return GetAttributeValue(cExitCodeAttribute); }
        }

        #endregion

        #region FixedNames

        private const string cFixedNamesAttribute = "FixedNames";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string FixedNames
        {
            get { return GetAttributeValue(cFixedNamesAttribute); }
            set { SetAttributeValue(cFixedNamesAttribute, value); }
        }

        #endregion
        #region Force

        private const string cForceAttribute = "Force";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string Force
        {
            get { return GetAttributeValue(cForceAttribute); }
            set { SetAttributeValue(cForceAttribute, value); }
        }

        #endregion

        #region KeyContainer

        private const string cKeyContainerAttribute = "KeyContainer";
        
        [Category("Input Parameters")]
        public string KeyContainer
        {
            get { return GetAttributeValue(cKeyContainerAttribute); }
            set { SetAttributeValue(cKeyContainerAttribute, value); }
        }
        
        #endregion
        #region KeyFile

        private const string cKeyFileAttribute = "KeyFile";
        
        /// <summary>
        /// KeyFile uses a single-file picker, while PhysicalPath, TargetPath and ToolPath below use
        /// a folder picker; in every case the chosen path is stored as plain text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue(cKeyFileAttribute); }
            set { SetAttributeValue(cKeyFileAttribute, value); }
        }

        #endregion

        #region MetabasePath

        private const string cMetabasePathAttribute = "MetabasePath";
        
        /// <summary>
        /// MetabasePath, KeyContainer and VirtualPath have no editor or converter, so any text
        /// typed into the grid is stored unchanged.
        /// </summary>
        [Category("Input Parameters")]
        public string MetabasePath
        {
            get { return GetAttributeValue(cMetabasePathAttribute); }
            set { SetAttributeValue(cMetabasePathAttribute, value); }
        }

        #endregion

        #region PhysicalPath

        private const string cPhysicalPathAttribute = "PhysicalPath";
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PhysicalPath
        {
            get { return GetAttributeValue(cPhysicalPathAttribute); }
            set { SetAttributeValue(cPhysicalPathAttribute, value); }
        }

        #endregion

        #region TargetPath

        private const string cTargetPathAttribute = "TargetPath";
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TargetPath
        {
            get { return GetAttributeValue(cTargetPathAttribute); }
            set { SetAttributeValue(cTargetPathAttribute, value); }
        }

        #endregion

        #region Timeout

        private const string cTimeoutAttribute = "Timeout";
        
        /// <summary>
        /// Timeout has no converter, so non-numeric text is accepted here exactly as entered.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeoutAttribute); }
            set { SetAttributeValue(cTimeoutAttribute, value); }
        }
        
        #endregion
        #region ToolPath

        private const string cToolPathAttribute = "ToolPath";
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPathAttribute); }
            set { SetAttributeValue(cToolPathAttribute, value); }
        }

        #endregion

        #region Updateable

        private const string cUpdateableAttribute = "Updateable";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string Updateable
        {
            get { return GetAttributeValue(cUpdateableAttribute); }
            set { SetAttributeValue(cUpdateableAttribute, value); }
        }

        #endregion

        #region VirtualPath

        private const string cVirtualPathAttribute = "VirtualPath";
        
        [Category("Input Parameters")]
        public string VirtualPath
        {
            get { return GetAttributeValue(cVirtualPathAttribute); }
            set { SetAttributeValue(cVirtualPathAttribute, value); }
        }

        #endregion

        
        #endregion

        /// <summary>
        /// Hands the parent element, the XML node and its comment list unchanged to TaskElement. No
        /// fields are added, so all state lives in the base.
        /// </summary>
        public AspNetCompilerElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// Builds a new Hashtable on each call, so a caller that changes the result does not affect
        /// later calls. The only entry maps the ExitCode attribute name to false.
        /// </summary>
        public override Hashtable GetOutputParameters() {
            Hashtable result = new Hashtable();
            result.Add(cExitCodeAttribute, false);
            return result;
        }
        
    }
}
