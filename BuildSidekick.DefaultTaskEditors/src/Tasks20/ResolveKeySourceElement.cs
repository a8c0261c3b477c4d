/*
 * Exposes the parameters of the MSBuild ResolveKeySource task as string properties on a project
 * element, so that a property grid can edit them. Each getter and setter reads or writes one XML
 * attribute of the task node through the base class, with the attribute name taken from a constant
 * below. The three Resolved* properties are marked [Output], and GetOutputParameters reports
 * exactly those names, each as required. The element holds no state beyond the node given to its
 * constructor.
 */
using System.Collections;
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
	/// Associate ties this class to the "ResolveKeySource" task and its full type name under
	/// Framework20; the Help value is passed along as an opaque identifier.
	/// </summary>
	[Help("449f06c2-e9aa-4236-ab1e-c45c25452b2e")]
	[Associate(RuntimeVersion.Framework20, "ResolveKeySource", "Microsoft.Build.Tasks.ResolveKeySource")]
	public class ResolveKeySourceElement : TaskElement {

		/// <summary>
		/// Each constant serves as the XML attribute name and as the shared key for a property's
		/// get and set. The Resolved* names are also the keys returned by GetOutputParameters.
		/// </summary>
		private const string cAutoClosePasswordPromptShow = "AutoClosePasswordPromptShow";
		private const string cAutoClosePasswordPromptTimeout = "AutoClosePasswordPromptTimeout";
		private const string cCertificateFile = "CertificateFile";
		private const string cCertificateThumbprint = "CertificateThumbprint";
		private const string cKeyFile = "KeyFile";
		private const string cResolvedKeyContainer = "ResolvedKeyContainer";
		private const string cResolvedKeyFile = "ResolvedKeyFile";
		private const string cResolvedThumbprint = "ResolvedThumbprint";
		private const string cSuppressAutoClosePasswordPrompt = "SuppressAutoClosePasswordPrompt";
		private const string cShowImportDialogDespitePreviousFailures = "ShowImportDialogDespitePreviousFailures";

		#region Properties

		/// <summary>
		/// AutoClosePasswordPromptShow and AutoClosePasswordPromptTimeout have no type converter or
		/// editor, so the grid edits them as free text.
		/// </summary>
		[Category ("Input Parameters")]
		public string AutoClosePasswordPromptShow {
			get { return GetAttributeValue(cAutoClosePasswordPromptShow); }
			set { SetAttributeValue(cAutoClosePasswordPromptShow, value); }
		}

		[Category ("Input Parameters")]
		public string AutoClosePasswordPromptTimeout {
			get { return GetAttributeValue(cAutoClosePasswordPromptTimeout); }
			set { SetAttributeValue(cAutoClosePasswordPromptTimeout, value); }
		}

		/// <summary>
		/// CertificateFile and KeyFile both use the single-file picker.
		/// </summary>
		[Editor (typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string CertificateFile {
			get { return GetAttributeValue(cCertificateFile); }
			set { SetAttributeValue(cCertificateFile, value); }
		}

		[Category ("Input Parameters")]
		public string CertificateThumbprint {
			get { return GetAttributeValue(cCertificateThumbprint); }
			set { SetAttributeValue(cCertificateThumbprint, value); }
		}

		[Editor (typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string KeyFile {
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		/// <summary>
		/// The three [Output] properties still have setters, so an existing value can be edited in
		/// the grid like any input.
		/// </summary>
		[Output]
		[Category ("Input Parameters")]
		public string ResolvedKeyContainer {
			get { return GetAttributeValue(cResolvedKeyContainer); }
			set { SetAttributeValue(cResolvedKeyContainer, value); }
		}

		[Output]
		[Category ("Input Parameters")]
		public string ResolvedKeyFile {
			get { return GetAttributeValue(cResolvedKeyFile); }
			set { SetAttributeValue(cResolvedKeyFile, value); }
		}

		[Output]
		[Category ("Input Parameters")]
		public string ResolvedThumbprint {
			get { return GetAttributeValue(cResolvedThumbprint); }
			set { SetAttributeValue(cResolvedThumbprint, value); }
		}


		/// <summary>
		/// The two boolean-style parameters stay string-typed; only the grid's conversion goes
		/// through BuildSidekickBooleanConverter.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category ("Input Parameters")]
		public string SuppressAutoClosePasswordPrompt {
			get { return GetAttributeValue(cSuppressAutoClosePasswordPrompt); }
			set { SetAttributeValue(cSuppressAutoClosePasswordPrompt, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category ("Input Parameters")]
		public string ShowImportDialogDespitePreviousFailures {
			get { return GetAttributeValue(cShowImportDialogDespitePreviousFailures); }
			set { SetAttributeValue(cShowImportDialogDespitePreviousFailures, value); }
		}

		#endregion


		/// <summary>
		/// The constructor forwards its arguments to TaskElement unchanged.
		/// </summary>
		public ResolveKeySourceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) {
		}
		
		
		/// <summary>
		/// Gets a collection of output parameters.
		/// </summary>
		/// <returns>A <see cref="Hashtable" /> object whose keys are the supported output parameter names and whose boolean values 
		/// determine if the parameter is a required output parameter.</returns>
		public override Hashtable GetOutputParameters() {
			// A new table is returned on each call. Because Add throws on a duplicate key, each
			// output name is added once.
			Hashtable h = new Hashtable ();

			// All three outputs map to true, marking each as required. In the output tables of the
			// other task elements, ExitCode and the outputs listed for ResolveComReference map to
			// false.
			h.Add (cResolvedKeyContainer, true);
			h.Add (cResolvedKeyFile, true);
			h.Add (cResolvedThumbprint, true);

			return h;
		}
	}
}
