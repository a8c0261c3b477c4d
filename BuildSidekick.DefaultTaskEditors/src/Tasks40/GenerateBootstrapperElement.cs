/*
 * Models a GenerateBootstrapper task element in a .NET 4.0 project file for property-grid editing.
 * Each property maps to one XML attribute of the same name on the element: getters call
 * GetAttributeValue and setters call SetAttributeValue from TaskElement, with the attribute name
 * taken from the matching constant. Attributes on the properties pick the grid category, editors
 * and converters. GetOutputParameters names the two output parameters, and those two properties
 * are the ones marked Output.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;


namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// The element is bound to both the short and the fully qualified task name under Framework40,
    /// so either spelling in the project maps to this class.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, new string[] { "GenerateBootstrapper", "Microsoft.Build.Tasks.GenerateBootstrapper" }), HelpAttribute("ca3ba2c6-d2ea-41f2-b7e3-0fc2b0730460")]
    public class GenerateBootstrapperElement : TaskElement
    {
        #region Constants...

        // These strings are the literal XML attribute names, so changing one changes which
        // attribute its property reads and writes.
        private const string cApplicationFileAttribute = "ApplicationFile";
        private const string cApplicationNameAttribute = "ApplicationName";
        private const string cApplicationUrlAttribute = "ApplicationUrl";
        // The two constants marked Output are also the keys returned by GetOutputParameters.
        private const string cBootstrapperComponentFilesAttribute = "BootstrapperComponentFiles"; //Output
        private const string cBootstrapperItemsAttribute = "BootstrapperItems";
        private const string cBootstrapperKeyFileAttribute = "BootstrapperKeyFile"; //Output
        private const string cComponentsLocationAttribute = "ComponentsLocation";
        private const string cComponentsUrlAttribute = "ComponentsUrl";
        private const string cCopyComponentsAttribute = "CopyComponents";
        private const string cCultureAttribute = "Culture";
        private const string cFallbackCultureAttribute = "FallbackCulture";
        private const string cOutputPathAttribute = "OutputPath";
        private const string cPathAttribute = "Path";
        private const string cSupportUrlAttribute = "SupportUrl";
        private const string cValidateAttribute = "Validate";
        private const string cApplicationRequiresElevationAttribute = "ApplicationRequiresElevation";


        #endregion

        #region Methods...

        // All three arguments go to TaskElement unchanged, and this class keeps no state of its
        // own.
        public GenerateBootstrapperElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }


        // A new Hashtable is built on each call, so callers may change it without affecting later
        // calls.
        public override Hashtable GetOutputParameters()
        {
            Hashtable output = new Hashtable();

            // Both keys map to false; the keys must match the attribute names of the properties
            // marked Output.
            output.Add(cBootstrapperComponentFilesAttribute, false);
            output.Add(cBootstrapperKeyFileAttribute, false);

            return output;
        }

        #endregion

        #region Parameter Access ...

        // The value is stored as a string, and BuildSidekickBooleanConverter handles the
        // true/false display in the grid.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ApplicationRequiresElevation
        {
            get { return GetAttributeValue(cApplicationRequiresElevationAttribute); }
            set { SetAttributeValue(cApplicationRequiresElevationAttribute, value); }
        }

        // FileSelectionEditor lets the grid pick a single file path for this attribute.
        [Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ApplicationFile
        {
            get { return GetAttributeValue(cApplicationFileAttribute); }
            set { SetAttributeValue(cApplicationFileAttribute, value); }
        }

        [Category("Input Parameters")]
        public string ApplicationName
        {
            get { return GetAttributeValue(cApplicationNameAttribute); }
            set { SetAttributeValue(cApplicationNameAttribute, value); }
        }

        [Category("Input Parameters")]
        public string ApplicationUrl
        {
            get { return GetAttributeValue(cApplicationUrlAttribute); }
            set { SetAttributeValue(cApplicationUrlAttribute, value); }
        }

        // Marked Output while listed under Input Parameters, this property still reads and writes
        // its attribute like the input properties do.
        [Category("Input Parameters"), Output]
        public string BootstrapperComponentFiles
        {
            get { return GetAttributeValue(cBootstrapperComponentFilesAttribute); }
            set { SetAttributeValue(cBootstrapperComponentFilesAttribute, value); }
        }

        [Category("Input Parameters")]
        public string BootstrapperItems
        {
            get { return GetAttributeValue(cBootstrapperItemsAttribute); }
            set { SetAttributeValue(cBootstrapperItemsAttribute, value); }
        }

        [Category("Input Parameters"), Output]
        public string BootstrapperKeyFile
        {
            get { return GetAttributeValue(cBootstrapperKeyFileAttribute); }
            set { SetAttributeValue(cBootstrapperKeyFileAttribute, value); }
        }

        // The converter offers ComponentsLocation choices while the XML keeps the plain string.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickComponentsLocationConverter))]
        public string ComponentsLocation
        {
            get
            {
                // When the attribute is null or empty, the getter returns the name of
                // ComponentsLocation.HomeSite, for example "HomeSite". That default is never
                // written back, so the XML attribute stays as it was.
                string value = GetAttributeValue(cComponentsLocationAttribute);
                if (string.IsNullOrEmpty(value))
                    return BuildSidekick.DefaultTaskEditors.ComponentsLocation.HomeSite.ToString();
                return value;
            }
            set { SetAttributeValue(cComponentsLocationAttribute, value); }
        }

        [Category("Input Parameters")]
        public string ComponentsUrl
        {
            get { return GetAttributeValue(cComponentsUrlAttribute); }
            set { SetAttributeValue(cComponentsUrlAttribute, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CopyComponents
        {
            get { return GetAttributeValue(cCopyComponentsAttribute); }
            set { SetAttributeValue(cCopyComponentsAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Culture
        {
            get { return GetAttributeValue(cCultureAttribute); }
            set { SetAttributeValue(cCultureAttribute, value); }
        }

        [Category("Input Parameters")]
        public string FallbackCulture
        {
            get { return GetAttributeValue(cFallbackCultureAttribute); }
            set { SetAttributeValue(cFallbackCultureAttribute, value); }
        }

        // OutputPath and Path both use FolderSelectionEditor, which lets the grid pick a
        // directory.
        [Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string OutputPath
        {
            get { return GetAttributeValue(cOutputPathAttribute); }
            set { SetAttributeValue(cOutputPathAttribute, value); }
        }

        [Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string Path
        {
            get { return GetAttributeValue(cPathAttribute); }
            set { SetAttributeValue(cPathAttribute, value); }
        }

        [Category("Input Parameters")]
        public string SupportUrl
        {
            get { return GetAttributeValue(cSupportUrlAttribute); }
            set { SetAttributeValue(cSupportUrlAttribute, value); }
        }

        // DisplayName shows this property as "Validate" in the grid, and it reads and writes the
        // Validate attribute.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter)), DisplayName("Validate")]
        public string ValidateAttr
        {
            get { return GetAttributeValue(cValidateAttribute); }
            set { SetAttributeValue(cValidateAttribute, value); }
        }

        #endregion
    }
}
