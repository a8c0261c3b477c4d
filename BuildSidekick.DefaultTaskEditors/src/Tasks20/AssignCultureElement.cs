/*
 * Exposes the AssignCulture task's attributes as string properties for a property grid. Each
 * property is read and written through the inherited attribute accessors under a constant name.
 * Files is the one property marked Required and has a multi-file picker. The four Output-marked
 * properties are exactly the keys that GetOutputParameters returns, each mapped to false.
 */
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;


#pragma warning disable

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Associate gives the runtime version, the task name and the full task type name that this
    /// editor is declared for.
    /// </summary>
    [Help("8f8314cc-82a6-4f16-a62d-b9f0d1d5e274")]
    [Associate(RuntimeVersion.Framework20, "AssignCulture", "Microsoft.Build.Tasks.AssignCulture")]
    public class AssignCultureElement : TaskElement
    {
        #region Attributes
        
        #region AssignedFiles

        private const string cAssignedFilesAttribute = "AssignedFiles";
        
        /// <summary>
        /// Unlike ExitCode in the other task elements, these Output properties keep a setter, so
        /// the grid lets a user type a value into them.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string AssignedFiles
        {
            get { return GetAttributeValue(cAssignedFilesAttribute); }
            set { SetAttributeValue(cAssignedFilesAttribute, value); }
        }

        #endregion
        #region AssignedFilesWithCulture

        private const string cAssignedFilesWithCultureAttribute = "AssignedFilesWithCulture";
        
        [Category("Input Parameters")]
        [Output]
        public string AssignedFilesWithCulture
        {
            get { return GetAttributeValue(cAssignedFilesWithCultureAttribute); }
            set { SetAttributeValue(cAssignedFilesWithCultureAttribute, value); }
        }

        #endregion
        #region AssignedFilesWithNoCulture

        private const string cAssignedFilesWithNoCultureAttribute = "AssignedFilesWithNoCulture";
        
        [Category("Input Parameters")]
        [Output]
        public string AssignedFilesWithNoCulture
        {
            get { return GetAttributeValue(cAssignedFilesWithNoCultureAttribute); }
            set { SetAttributeValue(cAssignedFilesWithNoCultureAttribute, value); }
        }

        #endregion
        #region CultureNeutralAssignedFiles

        private const string cCultureNeutralAssignedFilesAttribute = "CultureNeutralAssignedFiles";
        
        [Category("Input Parameters")]
        [Output]
        public string CultureNeutralAssignedFiles
        {
            get { return GetAttributeValue(cCultureNeutralAssignedFilesAttribute); }
            set { SetAttributeValue(cCultureNeutralAssignedFilesAttribute, value); }
        }

        #endregion

        #region Files

        private const string cFilesAttribute = "Files";
        
        /// <summary>
        /// Required comes from the build framework and marks Files as a parameter the task must
        /// receive. Whatever the multi-file editor produces is stored as a single string.
        /// </summary>
        [Category("Input Parameters")]
        [Required]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Files
        {
            get { return GetAttributeValue(cFilesAttribute); }
            set { SetAttributeValue(cFilesAttribute, value); }
        }

        #endregion

        
        #endregion

        /// <summary>
        /// Passes the parent, node and comments straight to TaskElement and adds no state.
        /// </summary>
        public AssignCultureElement (BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// Returns a fresh table keyed by the four output attribute constants. The keys must stay
        /// distinct, because Hashtable.Add throws on a duplicate key.
        /// </summary>
        public override Hashtable GetOutputParameters() {
            Hashtable result = new Hashtable();
            result.Add(cAssignedFilesAttribute, false);
            result.Add(cAssignedFilesWithCultureAttribute, false);
            result.Add(cAssignedFilesWithNoCultureAttribute, false);
            result.Add(cCultureNeutralAssignedFilesAttribute, false);
            return result;
        }
        
    }
}
