/*
 * Maps the attributes of a GenerateDeploymentManifest task element onto string properties for a
 * property grid. Each accessor hands the attribute name to the base TaskElement's
 * GetAttributeValue or SetAttributeValue, so the base's XML node is the only shared state.
 * Property attributes choose the grid category, a file picker or a converter, and Platform and
 * UpdateMode report a default name when their attribute is empty. No property is marked as an
 * output, and GetOutputParameters is not overridden, so whatever the base returns applies here.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using BuildSidekick;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// The Associate list carries both the short task name and the namespace-qualified name for the
	/// 4.5 runtime.
	/// </summary>
	[Help("0734ebda-734d-49c4-9642-8d9d919d45fd")]
	[Associate(RuntimeVersion.Framework45, new string[]
	{
		"GenerateDeploymentManifest",
		"Microsoft.Build.Tasks.GenerateDeploymentManifest"
	})]
	public class GenerateDeploymentManifestElement : TaskElement
	{
		private const string cAssemblyNameAttribute = "AssemblyName";

		private const string cAssemblyVersionAttribute = "AssemblyVersion";

		private const string cDeploymentUrlAttribute = "DeploymentUrl";

		private const string cDescriptionAttribute = "Description";

		private const string cDisallowUrlActivationAttribute = "DisallowUrlActivation";

		private const string cEntryPointAttribute = "EntryPoint";

		private const string cInputManifestAttribute = "InputManifest";

		private const string cInstallAttribute = "Install";

		private const string cMapFileExtensionsAttribute = "MapFileExtensions";

		private const string cMaxTargetPathAttribute = "MaxTargetPath";

		private const string cMinimumRequiredVersionAttribute = "MinimumRequiredVersion";

		private const string cOutputManifestAttribute = "OutputManifest";

		private const string cPlatformAttribute = "Platform";

		private const string cProductAttribute = "Product";

		private const string cPublisherAttribute = "Publisher";

		private const string cSupportUrlAttribute = "SupportUrl";

		private const string cTargetCultureAttribute = "TargetCulture";

		private const string cTrustUrlParametersAttribute = "TrustUrlParameters";

		private const string cUpdateEnabledAttribute = "UpdateEnabled";

		private const string cUpdateIntervalAttribute = "UpdateInterval";

		private const string cUpdateModeAttribute = "UpdateMode";

		private const string cUpdateUnitAttribute = "UpdateUnit";

		private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";

		private const string cCreateDesktopShortcut = "CreateDesktopShortcut";

		private const string cErrorReportUrl = "ErrorReportUrl";

		private const string cSuiteName = "SuiteName";

		private const string cTargetFrameworkVersion = "TargetFrameworkVersion";

		// Unlike DisallowUrlActivation or Install, this flag has no boolean converter, so the grid
		// edits it as free text.
		[Category("Input Parameters")]
		public string CreateDesktopShortcut
		{
			get
			{
				return base.GetAttributeValue("CreateDesktopShortcut");
			}
			set
			{
				base.SetAttributeValue("CreateDesktopShortcut", value);
			}
		}

		[Category("Input Parameters")]
		public string ErrorReportUrl
		{
			get
			{
				return base.GetAttributeValue("ErrorReportUrl");
			}
			set
			{
				base.SetAttributeValue("ErrorReportUrl", value);
			}
		}

		[Category("Input Parameters")]
		public string SuiteName
		{
			get
			{
				return base.GetAttributeValue("SuiteName");
			}
			set
			{
				base.SetAttributeValue("SuiteName", value);
			}
		}

		// TargetFrameworkVersion and TargetFrameworkMoniker are separate attributes, and neither
		// accessor keeps one in step with the other.
		[Category("Input Parameters")]
		public string TargetFrameworkVersion
		{
			get
			{
				return base.GetAttributeValue("TargetFrameworkVersion");
			}
			set
			{
				base.SetAttributeValue("TargetFrameworkVersion", value);
			}
		}

		[Category("Input Parameters")]
		public string TargetFrameworkMoniker
		{
			get
			{
				return base.GetAttributeValue("TargetFrameworkMoniker");
			}
			set
			{
				base.SetAttributeValue("TargetFrameworkMoniker", value);
			}
		}

		[Category("Input Parameters")]
		public string AssemblyName
		{
			get
			{
				return base.GetAttributeValue("AssemblyName");
			}
			set
			{
				base.SetAttributeValue("AssemblyName", value);
			}
		}

		// Kept as text, and nothing checks that the value parses as a version; the same holds for
		// MinimumRequiredVersion.
		[Category("Input Parameters")]
		public string AssemblyVersion
		{
			get
			{
				return base.GetAttributeValue("AssemblyVersion");
			}
			set
			{
				base.SetAttributeValue("AssemblyVersion", value);
			}
		}

		[Category("Input Parameters")]
		public string DeploymentUrl
		{
			get
			{
				return base.GetAttributeValue("DeploymentUrl");
			}
			set
			{
				base.SetAttributeValue("DeploymentUrl", value);
			}
		}

		[Category("Input Parameters")]
		public string Description
		{
			get
			{
				return base.GetAttributeValue("Description");
			}
			set
			{
				base.SetAttributeValue("Description", value);
			}
		}

		// Each converter-backed flag in this class keeps the converter's text in the attribute as
		// is. The getter returns GetAttributeValue's result directly, with no default when the
		// attribute is absent.
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string DisallowUrlActivation
		{
			get
			{
				return base.GetAttributeValue("DisallowUrlActivation");
			}
			set
			{
				base.SetAttributeValue("DisallowUrlActivation", value);
			}
		}

		[Category("Input Parameters")]
		public string EntryPoint
		{
			get
			{
				return base.GetAttributeValue("EntryPoint");
			}
			set
			{
				base.SetAttributeValue("EntryPoint", value);
			}
		}

		// InputManifest gets the file picker, while OutputManifest below is edited as plain text.
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string InputManifest
		{
			get
			{
				return base.GetAttributeValue("InputManifest");
			}
			set
			{
				base.SetAttributeValue("InputManifest", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Install
		{
			get
			{
				return base.GetAttributeValue("Install");
			}
			set
			{
				base.SetAttributeValue("Install", value);
			}
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter)), Category("Input Parameters")]
		public string MapFileExtensions
		{
			get
			{
				return base.GetAttributeValue("MapFileExtensions");
			}
			set
			{
				base.SetAttributeValue("MapFileExtensions", value);
			}
		}

		// The number is stored as a string, with no range or format check before it is written.
		[Category("Input Parameters")]
		public string MaxTargetPath
		{
			get
			{
				return base.GetAttributeValue("MaxTargetPath");
			}
			set
			{
				base.SetAttributeValue("MaxTargetPath", value);
			}
		}

		[Category("Input Parameters")]
		public string MinimumRequiredVersion
		{
			get
			{
				return base.GetAttributeValue("MinimumRequiredVersion");
			}
			set
			{
				base.SetAttributeValue("MinimumRequiredVersion", value);
			}
		}

		[Category("Input Parameters")]
		public string OutputManifest
		{
			get
			{
				return base.GetAttributeValue("OutputManifest");
			}
			set
			{
				base.SetAttributeValue("OutputManifest", value);
			}
		}

		[TypeConverter(typeof(BuildSidekickPlatformTypeConverter)), Category("Input Parameters")]
		public string Platform
		{
			get
			{
				string attributeValue = base.GetAttributeValue("Platform");
				// A missing or empty Platform reads as "AnyCPU", the enum member name, without
				// being written. A grid showing AnyCPU and a script with no Platform attribute are
				// therefore the same state until the setter runs.
				if (string.IsNullOrEmpty(attributeValue))
				{
					return PlatformType.AnyCPU.ToString();
				}
				return attributeValue;
			}
			set
			{
				base.SetAttributeValue("Platform", value);
			}
		}

		[Category("Input Parameters")]
		public string Product
		{
			get
			{
				return base.GetAttributeValue("Product");
			}
			set
			{
				base.SetAttributeValue("Product", value);
			}
		}

		[Category("Input Parameters")]
		public string Publisher
		{
			get
			{
				return base.GetAttributeValue("Publisher");
			}
			set
			{
				base.SetAttributeValue("Publisher", value);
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

		[Category("Input Parameters")]
		public string TargetCulture
		{
			get
			{
				return base.GetAttributeValue("TargetCulture");
			}
			set
			{
				base.SetAttributeValue("TargetCulture", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string TrustUrlParameters
		{
			get
			{
				return base.GetAttributeValue("TrustUrlParameters");
			}
			set
			{
				base.SetAttributeValue("TrustUrlParameters", value);
			}
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter)), Category("Input Parameters")]
		public string UpdateEnabled
		{
			get
			{
				return base.GetAttributeValue("UpdateEnabled");
			}
			set
			{
				base.SetAttributeValue("UpdateEnabled", value);
			}
		}

		// Free text with no unit of its own; the unit lives in the separate UpdateUnit attribute.
		// For example, setting the interval to "7" while leaving the unit empty writes only
		// UpdateInterval="7".
		[Category("Input Parameters")]
		public string UpdateInterval
		{
			get
			{
				return base.GetAttributeValue("UpdateInterval");
			}
			set
			{
				base.SetAttributeValue("UpdateInterval", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickUpdateModeConverter))]
		public string UpdateMode
		{
			get
			{
				string attributeValue = base.GetAttributeValue("UpdateMode");
				// An absent or empty UpdateMode reads as "Background", the enum member name, and
				// is not written back.
				if (string.IsNullOrEmpty(attributeValue))
				{
					return BuildSidekick.DefaultTaskEditors.UpdateMode.Background.ToString();
				}
				return attributeValue;
			}
			set
			{
				base.SetAttributeValue("UpdateMode", value);
			}
		}

		// Has a converter but, unlike UpdateMode, no default, so an absent attribute is shown as
		// whatever GetAttributeValue returns.
		[TypeConverter(typeof(BuildSidekickUpdateUnitConverter)), Category("Input Parameters")]
		public string UpdateUnit
		{
			get
			{
				return base.GetAttributeValue("UpdateUnit");
			}
			set
			{
				base.SetAttributeValue("UpdateUnit", value);
			}
		}

		// Holds no state of its own; all three arguments go to the base, which owns the XML node
		// the accessors use.
		public GenerateDeploymentManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}
	}
}
