/*
 * Edits a ResolveNativeReference task node. Eight string properties each map to one XML attribute
 * named by a constant: two inputs are marked Required and six Contained or Containing results are
 * marked Output. GetOutputParameters returns those six names, each mapped to false. The class
 * holds no state of its own, and every read and write goes through the base element built in the
 * constructor.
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
    /// Associates this editor with the ResolveNativeReference task element. Its constructor and
    /// output list follow the properties.
    /// </summary>
    [HelpAttribute("56acd101-de77-4eec-92c6-f5c6d2187579")]
    [AssociateAttribute(RuntimeVersion.Framework35, "ResolveNativeReference", "Microsoft.Build.Tasks.ResolveNativeReference")]
    public class ResolveNativeReferenceElement : TaskElement
    {
        #region PropertyConstants
        /// <summary>
        /// Each constant is the attribute name stored in the project. For the six results it is
        /// also the output key, so renaming one changes both.
        /// </summary>
        const string cAdditionalSearchPaths = "AdditionalSearchPaths";
        const string cContainedComComponents = "ContainedComComponents";
        const string cContainedLooseEtcFiles = "ContainedLooseEtcFiles";
        const string cContainedLooseTlbFiles = "ContainedLooseTlbFiles";
        const string cContainedNetAssemblies = "ContainedNetAssemblies";
        const string cContainedTypeLibraries = "ContainedTypeLibraries";
        const string cContainingReferenceFiles = "ContainingReferenceFiles";
        const string cNativeReferences = "NativeReferences"; 
        #endregion //PropertyConstants

        #region Properties
        /// <summary>
        /// Marked required, so the grid treats an empty value as incomplete; the folder picker
        /// fills in the path.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Required]
        public string AdditionalSearchPaths
        {
            // The picked folder is saved as text, so typed values such as property references are
            // kept as well.
            get { return GetAttributeValue(cAdditionalSearchPaths); }
            set { SetAttributeValue(cAdditionalSearchPaths, value); }
        }


        /// <summary>
        /// Each Contained output is settable in the grid and is also listed by GetOutputParameters.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ContainedComComponents
        {
            // ContainedComComponents appears in the grid under Input Parameters even though it is
            // an output.
            get { return GetAttributeValue(cContainedComComponents); }
            set { SetAttributeValue(cContainedComComponents, value); }
        }

        [Category("Input Parameters")]
        [Output]
        public string ContainedLooseEtcFiles
        {
            // ContainedLooseEtcFiles is one of the six results returned as output keys, and like
            // the others it has no picker or converter.
            get { return GetAttributeValue(cContainedLooseEtcFiles); }
            set { SetAttributeValue(cContainedLooseEtcFiles, value); }
        }

        [Category("Input Parameters")]
        [Output]
        public string ContainedLooseTlbFiles
        {
            get { return GetAttributeValue(cContainedLooseTlbFiles); }
            set { SetAttributeValue(cContainedLooseTlbFiles, value); }
        }

        [Category("Input Parameters")]
        [Output]
        public string ContainedNetAssemblies
        {
            get { return GetAttributeValue(cContainedNetAssemblies); }
            set { SetAttributeValue(cContainedNetAssemblies, value); }
        }

        [Category("Input Parameters")]
        [Output]
        public string ContainedTypeLibraries
        {
            get { return GetAttributeValue(cContainedTypeLibraries); }
            set { SetAttributeValue(cContainedTypeLibraries, value); }
        }


        /// <summary>
        /// ContainingReferenceFiles is the one result not named Contained, yet it is handled the
        /// same way: it is marked Output, has no editor, and is listed last in the output table.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ContainingReferenceFiles
        {
            get { return GetAttributeValue(cContainingReferenceFiles); }
            set { SetAttributeValue(cContainingReferenceFiles, value); }
        }


        /// <summary>
        /// Required with no picker, so the references must be typed or given as an item reference.
        /// </summary>
        [Category("Input Parameters")]
        [Required]
        public string NativeReferences
        {
            get { return GetAttributeValue(cNativeReferences); }
            set { SetAttributeValue(cNativeReferences, value); }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Parent, node and comments go straight to the base constructor, and the class adds
        /// nothing at construction.
        /// </summary>
        public ResolveNativeReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #region Overrides
        /// <summary>
        /// Offers all six result lists as outputs, each flagged false.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable();

            // There is one Add per Output property. Hashtable.Add throws on a duplicate key, so a
            // constant listed twice would make every call fail. A new table is made on each call.
            outputs.Add(cContainedComComponents, false);
            outputs.Add(cContainedLooseEtcFiles, false);
            outputs.Add(cContainedLooseTlbFiles, false);
            outputs.Add(cContainedNetAssemblies, false);
            outputs.Add(cContainedTypeLibraries, false);
            outputs.Add(cContainingReferenceFiles, false);

            return outputs;
        }
        #endregion Overrides
        #endregion Constructors
    }
}
