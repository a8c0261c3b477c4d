/*
 * Edits a ResolveKeySource task node. Ten string properties each get or set one XML attribute
 * named by a constant, and GetOutputParameters returns the three Resolved names, each mapped to
 * true, as the output keys. Boolean switches use the shared boolean converter, file inputs use the
 * file picker, and the rest are plain text. Every value is kept as a string, so expressions
 * survive unchanged.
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
    /// Associates this editor with the ResolveKeySource task element. Its constructor and output
    /// list follow the properties.
    /// </summary>
    [HelpAttribute("449f06c2-e9aa-4236-ab1e-c45c25452b2e")]
    [AssociateAttribute(RuntimeVersion.Framework35, "ResolveKeySource", "Microsoft.Build.Tasks.ResolveKeySource")]
    public class ResolveKeySourceElement : TaskElement
    {
        #region PropertyConstants
        /// <summary>
        /// These strings are written to the project as attribute names, and the three Resolved ones
        /// are reused as output keys, so renaming a constant changes both.
        /// </summary>
        const string cAutoClosePasswordPromptShow = "AutoClosePasswordPromptShow";
        const string cAutoClosePasswordPromptTimeout = "AutoClosePasswordPromptTimeout";
        const string cCertificateFile = "CertificateFile";
        const string cCertificateThumbprint = "CertificateThumbprint";
        const string cKeyFile = "KeyFile";
        const string cResolvedKeyContainer = "ResolvedKeyContainer";
        const string cResolvedKeyFile = "ResolvedKeyFile";
        const string cResolvedThumbprint = "ResolvedThumbprint";
        const string cSuppressAutoClosePasswordPrompt = "SuppressAutoClosePasswordPrompt";
        const string cShowImportDialogDespitePreviousFailures = "ShowImportDialogDespitePreviousFailures"; 
        #endregion //PropertyConstants

        #region Properties

        /// <summary>
        /// Stored as free text; no converter or validation is applied.
        /// </summary>
        [Category("Input Parameters")]
        public string AutoClosePasswordPromptShow
        {
            get { return GetAttributeValue(cAutoClosePasswordPromptShow); }
            set { SetAttributeValue(cAutoClosePasswordPromptShow, value); }
        }

        /// <summary>
        /// Timeout is kept as text with no numeric check, so build expressions pass through
        /// unchanged.
        /// </summary>
        [Category("Input Parameters")]
        public string AutoClosePasswordPromptTimeout
        {
            get { return GetAttributeValue(cAutoClosePasswordPromptTimeout); }
            set { SetAttributeValue(cAutoClosePasswordPromptTimeout, value); }
        }


        /// <summary>
        /// CertificateFile and KeyFile share the file picker. Neither carries Required, so both are
        /// optional here.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string CertificateFile
        {
            get { return GetAttributeValue(cCertificateFile); }
            set { SetAttributeValue(cCertificateFile, value); }
        }


        /// <summary>
        /// Free text, since a thumbprint cannot be picked from a file.
        /// </summary>
        [Category("Input Parameters")]
        public string CertificateThumbprint
        {
            get { return GetAttributeValue(cCertificateThumbprint); }
            set { SetAttributeValue(cCertificateThumbprint, value); }
        }


        /// <summary>
        /// Nothing links KeyFile to CertificateFile or CertificateThumbprint. Each is stored
        /// independently, and more than one can be set at once.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue(cKeyFile); }
            set { SetAttributeValue(cKeyFile, value); }
        }


        /// <summary>
        /// One of three resolved outputs, all settable here and all listed by GetOutputParameters.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ResolvedKeyContainer
        {
            // ResolvedKeyContainer sits in the Input Parameters category alongside the true
            // inputs, so the grid shows outputs and inputs in one group.
            get { return GetAttributeValue(cResolvedKeyContainer); }
            set { SetAttributeValue(cResolvedKeyContainer, value); }
        }


        /// <summary>
        /// ResolvedKeyFile is stored like an input when it is set in the grid, while Output marks
        /// it as a value the task produces.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ResolvedKeyFile
        {
            get { return GetAttributeValue(cResolvedKeyFile); }
            set { SetAttributeValue(cResolvedKeyFile, value); }
        }


        /// <summary>
        /// ResolvedThumbprint pairs with CertificateThumbprint above: one is typed in, and the
        /// other is listed as an output key.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string ResolvedThumbprint
        {
            get { return GetAttributeValue(cResolvedThumbprint); }
            set { SetAttributeValue(cResolvedThumbprint, value); }
        }


        /// <summary>
        /// Both switches use the boolean converter but remain strings so references can be stored.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SuppressAutoClosePasswordPrompt
        {
            get { return GetAttributeValue(cSuppressAutoClosePasswordPrompt); }
            set { SetAttributeValue(cSuppressAutoClosePasswordPrompt, value); }
        }


        /// <summary>
        /// This switch uses the same converter as SuppressAutoClosePasswordPrompt, and likewise it
        /// is not Required.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ShowImportDialogDespitePreviousFailures
        {
            get { return GetAttributeValue(cShowImportDialogDespitePreviousFailures); }
            set { SetAttributeValue(cShowImportDialogDespitePreviousFailures, value); }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// The class adds no fields. All state passes to the base element built from parent, node
        /// and comments.
        /// </summary>
        public ResolveKeySourceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #region Overrides
        /// <summary>
        /// All three resolved values are offered as outputs, each flagged true.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable();

            // These three keys map to true, whereas the Resolved keys of ResolveComReference map
            // to false. Hashtable.Add would throw if a constant were added twice.
            outputs.Add(cResolvedKeyContainer, true);
            outputs.Add(cResolvedKeyFile, true);
            outputs.Add(cResolvedThumbprint, true);

            return outputs;
        }
        #endregion Overrides
        #endregion Constructors
    }
}
