/*
 * Exposes the three parameters of the MSBuild SignFile task as string properties, each reading and
 * writing one XML attribute of the task node through the base class, for editing in a property
 * grid. CertificateThumbprint and SigningTarget are marked [Required]. No property carries
 * [Output], and GetOutputParameters is not overridden, so the TaskElement version applies.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Microsoft.Build.Framework;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20 {
	/// <summary>
	/// Associate ties this class to the "SignFile" task and its full type name for Framework20; the
	/// Help value is an opaque identifier.
	/// </summary>
	[Help("edef1819-ddeb-4e09-95de-fc7063ba9388")]
	[Associate(RuntimeVersion.Framework20, "SignFile", "Microsoft.Build.Tasks.SignFile")]
	public class SignFileElement : TaskElement {

		private const string cCertificateThumbprint = "CertificateThumbprint";
		private const string cSigningTarget = "SigningTarget";
		private const string cTimestampUrl = "TimestampUrl";

		public SignFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) {}
		
		
		/// <summary>
		/// CertificateThumbprint has no editor or converter, so it is entered as plain text.
		/// </summary>
		[Category ("Input Parameters")]
		[Required]
		public string CertificateThumbprint {
			get { return GetAttributeValue(cCertificateThumbprint); }
			set { SetAttributeValue(cCertificateThumbprint, value); }
		}
		
		/// <summary>
		/// SigningTarget uses the plural FilesSelectionEditor rather than the single-file picker.
		/// </summary>
		[Category ("Input Parameters")]
		[Required]
		[Editor (typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string SigningTarget {
			get { return GetAttributeValue(cSigningTarget); }
			set { SetAttributeValue(cSigningTarget, value); }
		}

		/// <summary>
		/// TimestampUrl is the one optional parameter and is stored as plain text.
		/// </summary>
		[Category ("Input Parameters")]
		public string TimestampUrl {
			get { return GetAttributeValue(cTimestampUrl); }
			set { SetAttributeValue(cTimestampUrl, value); }
		}

	}
}
