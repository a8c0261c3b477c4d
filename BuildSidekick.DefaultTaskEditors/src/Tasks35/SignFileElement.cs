/*
 * Describes the SignFile task for an editor, exposing CertificateThumbprint, SigningTarget and
 * TimestampUrl as string properties. Each one reads and writes the attribute named by its matching
 * constant through the base accessors. The first two are marked required; no output parameters are
 * declared, and GetOutputParameters is not overridden.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
	[Help("edef1819-ddeb-4e09-95de-fc7063ba9388")]
	[Associate(RuntimeVersion.Framework35,"SignFile","Microsoft.Build.Tasks.SignFile")]
	public class SignFileElement: TaskElement
	{
		private const String cCertificateThumbprint = "CertificateThumbprint";
		private const String cSigningTarget = "SigningTarget";
		private const String cTimestampUrl = "TimestampUrl";

		#region Constructors
		public SignFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{
		}
		#endregion

		#region Properties
		[Category("Input Parameters")]
		[Required]
		public string CertificateThumbprint
		{
			get { return GetAttributeValue(cCertificateThumbprint); }
			set { SetAttributeValue(cCertificateThumbprint, value); }
		}
		/// <summary>
		/// SigningTarget uses the multi-file selection editor, while TimestampUrl below has no
		/// editor and is entered as plain text.
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string SigningTarget
		{
			get { return GetAttributeValue(cSigningTarget); }
			set { SetAttributeValue(cSigningTarget, value); }
		}
		[Category("Input Parameters")]
		public string TimestampUrl
		{
			get { return GetAttributeValue(cTimestampUrl); }
			set { SetAttributeValue(cTimestampUrl, value); }
		}
		#endregion
	}
}
