/*
 * Exposes the attributes of a GenerateBootstrapper task element as string properties for a
 * property grid. Each getter and setter passes the attribute name straight to the base
 * TaskElement's GetAttributeValue or SetAttributeValue, so the XML node held by the base is the
 * only state. Attributes on each property choose the grid category, a picker editor or a value
 * converter. ComponentsLocation is the only property that substitutes a displayed default when its
 * attribute is empty, and GetOutputParameters names the two properties marked as task outputs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using Microsoft.Build.Framework;
using BuildSidekick;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// Property-grid editor for the GenerateBootstrapper task under the 4.5 runtime; every
	/// property reads and writes an attribute of the same name on the task's XML element, so
	/// renaming an attribute string changes what is saved in the script.
	/// </summary>
	[Help("ca3ba2c6-d2ea-41f2-b7e3-0fc2b0730460")]
	[Associate(RuntimeVersion.Framework45, new string[]
	{
		"GenerateBootstrapper",
		"Microsoft.Build.Tasks.GenerateBootstrapper"
	})]
	public class GenerateBootstrapperElement : TaskElement
	{
		private const string cApplicationFileAttribute = "ApplicationFile";

		private const string cApplicationNameAttribute = "ApplicationName";

		private const string cApplicationUrlAttribute = "ApplicationUrl";

		private const string cBootstrapperComponentFilesAttribute = "BootstrapperComponentFiles";

		private const string cBootstrapperItemsAttribute = "BootstrapperItems";

		private const string cBootstrapperKeyFileAttribute = "BootstrapperKeyFile";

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

		// Edited through the boolean converter, but the setter stores whatever text the converter
		// yields in the attribute without change, and the getter does no parsing.
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string ApplicationRequiresElevation
		{
			get
			{
				return base.GetAttributeValue("ApplicationRequiresElevation");
			}
			set
			{
				base.SetAttributeValue("ApplicationRequiresElevation", value);
			}
		}

		// Uses the single-file picker, whereas OutputPath and Path below use the folder picker.
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ApplicationFile
		{
			get
			{
				return base.GetAttributeValue("ApplicationFile");
			}
			set
			{
				base.SetAttributeValue("ApplicationFile", value);
			}
		}

		[Category("Input Parameters")]
		public string ApplicationName
		{
			get
			{
				return base.GetAttributeValue("ApplicationName");
			}
			set
			{
				base.SetAttributeValue("ApplicationName", value);
			}
		}

		[Category("Input Parameters")]
		public string ApplicationUrl
		{
			get
			{
				return base.GetAttributeValue("ApplicationUrl");
			}
			set
			{
				base.SetAttributeValue("ApplicationUrl", value);
			}
		}

		// Marked [Output] yet keeps a setter and sits under Input Parameters, so it can also be
		// edited as an input. Its name is one of the two keys GetOutputParameters returns, and the
		// same holds for BootstrapperKeyFile.
		[Category("Input Parameters"), Output]
		public string BootstrapperComponentFiles
		{
			get
			{
				return base.GetAttributeValue("BootstrapperComponentFiles");
			}
			set
			{
				base.SetAttributeValue("BootstrapperComponentFiles", value);
			}
		}

		[Category("Input Parameters")]
		public string BootstrapperItems
		{
			get
			{
				return base.GetAttributeValue("BootstrapperItems");
			}
			set
			{
				base.SetAttributeValue("BootstrapperItems", value);
			}
		}

		[Output, Category("Input Parameters")]
		public string BootstrapperKeyFile
		{
			get
			{
				return base.GetAttributeValue("BootstrapperKeyFile");
			}
			set
			{
				base.SetAttributeValue("BootstrapperKeyFile", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickComponentsLocationConverter))]
		public string ComponentsLocation
		{
			get
			{
				string attributeValue = base.GetAttributeValue("ComponentsLocation");
				// An absent or empty attribute reads as "HomeSite", the enum member's name, so the
				// converter has a value to show. Nothing is written, so the script has no
				// ComponentsLocation attribute until the setter runs; for example, opening the
				// grid alone leaves the XML unchanged.
				if (string.IsNullOrEmpty(attributeValue))
				{
					return BuildSidekick.DefaultTaskEditors.ComponentsLocation.HomeSite.ToString();
				}
				return attributeValue;
			}
			set
			{
				base.SetAttributeValue("ComponentsLocation", value);
			}
		}

		[Category("Input Parameters")]
		public string ComponentsUrl
		{
			get
			{
				return base.GetAttributeValue("ComponentsUrl");
			}
			set
			{
				base.SetAttributeValue("ComponentsUrl", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string CopyComponents
		{
			get
			{
				return base.GetAttributeValue("CopyComponents");
			}
			set
			{
				base.SetAttributeValue("CopyComponents", value);
			}
		}

		[Category("Input Parameters")]
		public string Culture
		{
			get
			{
				return base.GetAttributeValue("Culture");
			}
			set
			{
				base.SetAttributeValue("Culture", value);
			}
		}

		[Category("Input Parameters")]
		public string FallbackCulture
		{
			get
			{
				return base.GetAttributeValue("FallbackCulture");
			}
			set
			{
				base.SetAttributeValue("FallbackCulture", value);
			}
		}

		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor)), Category("Input Parameters")]
		public string OutputPath
		{
			get
			{
				return base.GetAttributeValue("OutputPath");
			}
			set
			{
				base.SetAttributeValue("OutputPath", value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string Path
		{
			get
			{
				return base.GetAttributeValue("Path");
			}
			set
			{
				base.SetAttributeValue("Path", value);
			}
		}

		[Category("Input Parameters")]
		public string SupportUrl
		{
			get
			{
				return base.GetAttributeValue("SupportUrl");
			}
			set
			{
				base.SetAttributeValue("SupportUrl", value);
			}
		}

		// The grid shows this property as "Validate" although it is named ValidateAttr; both
		// accessors use the Validate attribute.
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter)), DisplayName("Validate")]
		public string ValidateAttr
		{
			get
			{
				return base.GetAttributeValue("Validate");
			}
			set
			{
				base.SetAttributeValue("Validate", value);
			}
		}

		// Holds no state of its own; parent, node and comments go to the base, which owns the XML
		// node every accessor reads and writes.
		public GenerateBootstrapperElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		public override Hashtable GetOutputParameters()
		{
			// A new table is built on each call, so a caller can change it without affecting later
			// calls. Its keys are the two [Output] property names, each paired with false.
			Hashtable hashtable = new Hashtable();
			hashtable.Add("BootstrapperComponentFiles", false);
			hashtable.Add("BootstrapperKeyFile", false);
			return hashtable;
		}
	}
}
