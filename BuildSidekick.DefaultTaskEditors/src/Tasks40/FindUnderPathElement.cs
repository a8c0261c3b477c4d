using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Binds this editor to the FindUnderPath task for the 4.0 runtime.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, "FindUnderPath", "Microsoft.Build.Tasks.FindUnderPath")]
    [Help("3c6d58b0-36e8-47aa-bfca-b73dd2045d91")]
    public class FindUnderPathElement : TaskElement
    {
        // This class makes the following assumptions:
        //   * Attribute names are the same as public PropertyNames
        //   * Attribute names are correctly capitalized
        //   * Each attribute has an associated public property sharing the attribute name
        // Since MSBuild is case insensitive, these assumptions don't have to hold true for the Task to function properly.
        // However, BuildSidekick doesn't know that, so it's up to the you (Task-creator) to ensure that these assumptions hold true.


        // Attribute names
        private const string cFilesAttribute = "Files";
        /// <summary>
        /// These names must match the property names exactly, including case.
        /// </summary>
        private const string cInPathAttribute = "InPath";
        private const string cOutOfPathAttribute = "OutOfPath";
        private const string cPathAttribute = "Path";
        private const string cUpdateToAbsolutePathsAttribute = "UpdateToAbsolutePaths";


        // Attribute Accessors
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UpdateToAbsolutePaths
        {
            // The boolean converter gives a choice list, but the stored value stays a string.
            get { return this.GetAttributeValue(cUpdateToAbsolutePathsAttribute); }
            set { this.SetAttributeValue(cUpdateToAbsolutePathsAttribute, value); }
        }

        /// <summary>
        /// Files
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Files
        {
            // The multi-file editor only builds the string; any text the user enters is stored
            // unchanged.
            get { return this.GetAttributeValue(cFilesAttribute); }
            set { this.SetAttributeValue(cFilesAttribute, value); }
        }

        /// <summary>
        /// Files that are in "Path"
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string InPath
        {
            // Both outputs keep setters, so they can also be written as attributes, unlike the
            // read-only outputs in the other editors.
            get { return this.GetAttributeValue(cInPathAttribute); }
            set { this.SetAttributeValue(cInPathAttribute, value); }
        }

        /// <summary>
        /// Files that are not in "Path"
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string OutOfPath
        {
            get { return this.GetAttributeValue(cOutOfPathAttribute); }
            set { this.SetAttributeValue(cOutOfPathAttribute, value); }
        }

        /// <summary>
        /// Path
        /// </summary>
        [Category("Input Parameters")]
        [Required()]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Path
        {
            // Required is metadata only; an empty path is still accepted by the setter.
            get { return this.GetAttributeValue(cPathAttribute); }
            set { this.SetAttributeValue(cPathAttribute, value); }
        }

        /// <summary>
        /// FindUnderPathElement Constructor
        /// </summary>
        public FindUnderPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Get list of "Task Outputs" that are to be stored as variables
        /// </summary>
        /// <returns>Hashtable of output parameter info</returns>
        public override Hashtable GetOutputParameters()
        {
            Hashtable variables = new Hashtable();

            // There is one entry for each Output property; adding a duplicate key makes
            // Hashtable.Add throw.
            variables.Add(cInPathAttribute, false);
            variables.Add(cOutOfPathAttribute, false);

            return variables;
        }
    }
}
