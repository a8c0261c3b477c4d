/*
 * Edits a ResolveComReference task node. Eleven string properties each map to one XML attribute
 * named by a constant, and the type converters and pickers are chosen per property for the grid.
 * GetOutputParameters returns the three Resolved names as output keys. Every value, the boolean
 * ones included, stays as text, so a property or item reference can be stored where a literal is
 * expected.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using System.Xml;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Associates this editor with the ResolveComReference task element. Its constructor and output
    /// list follow the properties.
    /// </summary>
    [HelpAttribute("c9bf5fcf-6453-40ea-b50f-a212adc3e9b5")]
    [AssociateAttribute(RuntimeVersion.Framework35, "ResolveComReference", "Microsoft.Build.Tasks.ResolveComReference")]
    public class ResolveComReferenceElement : TaskElement
    {
        #region PropertyConstants
        /// <summary>
        /// Each constant is the attribute name that is read and written. For the outputs it is also
        /// the key in the output table, so one spelling serves both uses.
        /// </summary>
        const string cDelaySign = "DelaySign";
        const string cKeyFile = "KeyFile";
        const string cKeyContainer = "KeyContainer";
        const string cNoClassMembers = "NoClassMembers";
        const string cResolvedAssemblyReferences = "ResolvedAssemblyReferences";
        const string cResolvedFiles = "ResolvedFiles";
        const string cResolvedModules = "ResolvedModules";
        const string cStateFile = "StateFile";
        const string cTypeLibFiles = "TypeLibFiles";
        const string cTypeLibNames = "TypeLibNames";
        const string cWrapperOutputDirectory = "WrapperOutputDirectory";
        #endregion //PropertyConstants
        #region Properties


        /// <summary>
        /// Boolean converter on a string property, so expressions can be stored as well as true or
        /// false.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get { return GetAttributeValue(cDelaySign); }
            set { SetAttributeValue(cDelaySign, value); }
        }


        /// <summary>
        /// The file picker fills in the path. KeyFile and KeyContainer are separate attributes, and
        /// nothing here stops both from being set.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue(cKeyFile); }
            set { SetAttributeValue(cKeyFile, value); }
        }



        /// <summary>
        /// Plain text since a key container is a name rather than a file path.
        /// </summary>
        [Category("Input Parameters")]
        public string KeyContainer
        {
            get { return GetAttributeValue(cKeyContainer); }
            set { SetAttributeValue(cKeyContainer, value); }
        }


        /// <summary>
        /// NoClassMembers uses the same boolean converter as DelaySign. The value is still written
        /// as whatever string the grid produces.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoClassMembers
        {
            get { return GetAttributeValue(cNoClassMembers); }
            set { SetAttributeValue(cNoClassMembers, value); }
        }


        /// <summary>
        /// Exposed in the grid as an output, but not offered by GetOutputParameters below.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ResolvedAssemblyReferences
        {
            get { return GetAttributeValue(cResolvedAssemblyReferences); }
            set { SetAttributeValue(cResolvedAssemblyReferences, value); }
        }

        /// <summary>
        /// ResolvedFiles carries Output, like the other two Resolved properties, and it is one of
        /// the three keys that GetOutputParameters returns.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ResolvedFiles
        {
            get { return GetAttributeValue(cResolvedFiles); }
            set { SetAttributeValue(cResolvedFiles, value); }
        }


        [Category("Input Parameters")]
        [Output]
        public string ResolvedModules
        {
            get { return GetAttributeValue(cResolvedModules); }
            set { SetAttributeValue(cResolvedModules, value); }
        }


        /// <summary>
        /// StateFile gets a file picker, so the grid offers a browse dialog, but the stored value
        /// is only the chosen path string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string StateFile
        {
            get { return GetAttributeValue(cStateFile); }
            set { SetAttributeValue(cStateFile, value); }
        }


        /// <summary>
        /// Here TypeLibFiles is an ordinary input, unlike the same name on RegisterAssembly where
        /// it is an output.
        /// </summary>
        [Category("Input Parameters")]
        public string TypeLibFiles
        {
            get { return GetAttributeValue(cTypeLibFiles); }
            set { SetAttributeValue(cTypeLibFiles, value); }
        }


        /// <summary>
        /// TypeLibNames has no editor and no converter, so the value is stored exactly as typed.
        /// </summary>
        [Category("Input Parameters")]
        public string TypeLibNames
        {
            get { return GetAttributeValue(cTypeLibNames); }
            set { SetAttributeValue(cTypeLibNames, value); }
        }


        /// <summary>
        /// This property uses the folder picker and so chooses a directory, unlike the file picker
        /// on KeyFile and StateFile.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string WrapperOutputDirectory
        {
            get { return GetAttributeValue(cWrapperOutputDirectory); }
            set { SetAttributeValue(cWrapperOutputDirectory, value); }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// The class adds no fields. Parent, node and comments go straight to the base element,
        /// which holds all the state the properties work on.
        /// </summary>
        public ResolveComReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #region Overrides
        /// <summary>
        /// Offers ResolvedAssemblyReferences, ResolvedModules and ResolvedFiles, all flagged false.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so each Resolved constant may appear only
            // once here. The table is new on each call and keeps no order, so the sequence of
            // these Adds means nothing to a caller.
            outputs.Add(cResolvedAssemblyReferences, false);
            outputs.Add(cResolvedModules, false);
            outputs.Add(cResolvedFiles, false);

            return outputs;
        }
        #endregion Overrides
        #endregion Constructors
    }
}
