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

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// The object model wrapper for a 'FindUnderPath' task element
	/// </summary>
	[Associate(RuntimeVersion.Framework45, "FindUnderPath", "Microsoft.Build.Tasks.FindUnderPath")]
    [Help("3c6d58b0-36e8-47aa-bfca-b73dd2045d91")]
    public class FindUnderPathElement : TaskElement
	{
		#region Local data members
        // Attribute name "Files"
        private const string cFilesAttribute = "Files";
		// Attribute name 'InPath'
		private const string cInPathAttribute = "InPath";
		// Attribute name 'OutOfPath'
		private const string cOutOfPathAttribute = "OutOfPath";
		// Attribute name 'Path'
		private const string cPathAttribute = "Path";
		// Attribute name 'UpdateToAbsolutePaths'
		private const string cUpdateToAbsolutePathsAttribute = "UpdateToAbsolutePaths";
		#endregion

        #region Public properties
        /// <summary>
        /// Flag to control whether the resulting paths are updated to absolute paths
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UpdateToAbsolutePaths
        {
          // Boolean shown through the converter and stored as the attribute's string.
          get { return GetAttributeValue(cUpdateToAbsolutePathsAttribute); }
          set { SetAttributeValue(cUpdateToAbsolutePathsAttribute, value); }
        }
        /// <summary>
        /// Files that must be searched for, under the sub-folders of the path specified
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Files
        {
          // Uses the multi-file picker, unlike Path which takes one folder.
          get { return GetAttributeValue(cFilesAttribute); }
          set { SetAttributeValue(cFilesAttribute, value); }
        }
        /// <summary>
		/// *Output* The discovered files that were found under the path given
		/// </summary>
		[Category("Input Parameters")]
		[Output]
		public string InPath
		{
			// Output that keeps a setter, so it can also be edited directly in the grid.
			get { return GetAttributeValue(cInPathAttribute); }
			set { SetAttributeValue(cInPathAttribute, value); }
		}
		/// <summary>
		/// *Output* The discovered files that were found outside of the path given
		/// </summary>
		[Category("Input Parameters")]
		[Output]
		public string OutOfPath
		{
			get { return GetAttributeValue(cOutOfPathAttribute); }
			set { SetAttributeValue(cOutOfPathAttribute, value); }
		}
		/// <summary>
		/// *Required* The path to search for files under
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string Path
		{
			// Required, and picked with the folder picker.
			get { return GetAttributeValue(cPathAttribute); }
			set { SetAttributeValue(cPathAttribute, value); }
		}
		#endregion
		/// <summary>
		/// Override used to explicitly define certain output parameters that can accept item groups
		/// </summary>
		/// <returns>A <see cref="Hashtable"/> containing parameter names for keys, and a Boolean indicating whether they 
		/// are collectibles for values</returns>
        public override Hashtable GetOutputParameters()
        {
            Hashtable returnValue = new Hashtable();
            // Both result lists are listed as outputs, and Add throws if a name appears twice.
            returnValue.Add(cInPathAttribute, false);
            returnValue.Add(cOutOfPathAttribute, false);
            return returnValue;
        }
		/// <summary>
		/// Standard constructor, takes parent and node
		/// </summary>
        public FindUnderPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
          : base(parent, node, comments)
        { }
    }
}
