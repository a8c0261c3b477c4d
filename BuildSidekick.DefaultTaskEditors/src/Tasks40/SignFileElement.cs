namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;
    using System.Collections.Generic;
    using BuildSidekick.ProjectDOM;
    using Microsoft.Build.Framework;
    using BuildSidekick.Editors;

    /// <summary>
    /// Represents the "SignFile" task element.
    /// See http://msdn2.microsoft.com/en-us/library/microsoft.build.tasks.signfile_members.aspx for a full description of this task's methods and properties.
    /// </summary>
    [Help("edef1819-ddeb-4e09-95de-fc7063ba9388")]
    [Associate(RuntimeVersion.Framework40, "SignFile", "Microsoft.Build.Tasks.SignFile")]
    public class SignFileElement : TaskElement
    {
        /// <summary>
        /// Attribute names for the three SignFile parameters; they must match the task's parameter
        /// names exactly.
        /// </summary>
        private const string cCertificateThumbprint = "CertificateThumbprint";
        private const string cSigningTarget = "SigningTarget";
        private const string cTimestampUrl = "TimestampUrl";

        #region Constructor

        /// <summary>
        /// Creates a new instance of this strongly-typed element.
        /// </summary>
        /// <param name="parent">
        /// The parent node for this element.
        /// <i>parent</i> can be the <see cref="BuildSidekick.ProjectDOM.ProjectElement"/> 
        /// instance for project-level XML nodes or the <see cref="BuildSidekick.ProjectDOM.TargetElement"/> instance for target-level XML nodes.
        /// </param>
        /// <param name="node">The XML node representing this element.</param>
        /// <param name="comments">The list of comments that appear before this XML node.</param>
        public SignFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments)
		{
		}

        #endregion

        #region Input Parameters

        /// <summary>
        /// Required; the thumbprint identifies the signing certificate and is entered as text,
        /// since no picker is attached.
        /// </summary>
        [Category("Input Parameters")]
        [Required]
        public string CertificateThumbprint
        {
            get { return GetAttributeValue(cCertificateThumbprint); }
            set { SetAttributeValue(cCertificateThumbprint, value); }
        }

        /// <summary>
        /// Multi-file editor, so the value can name more than one file; it is still stored as one
        /// attribute string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Required]
        public string SigningTarget
        {
            get { return GetAttributeValue(cSigningTarget); }
            set { SetAttributeValue(cSigningTarget, value); }
        }

        /// <summary>
        /// Optional; the URL is stored as entered, with no format check.
        /// </summary>
        [Category("Input Parameters")]
        public string TimestampUrl
        {
            get { return GetAttributeValue(cTimestampUrl); }
            set { SetAttributeValue(cTimestampUrl, value); }
        }

        #endregion
    }
}
