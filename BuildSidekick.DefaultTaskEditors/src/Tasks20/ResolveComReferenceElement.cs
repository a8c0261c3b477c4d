/*
 * Exposes the parameters of the MSBuild ResolveComReference task as string properties on a project
 * element, for editing in a property grid. Each property maps to one XML attribute of the task
 * node through the base class's GetAttributeValue and SetAttributeValue, using the constants below
 * as names. The three Resolved* properties are tagged [Output], and GetOutputParameters reports
 * those same three names, all as optional. No state is held beyond the node passed to the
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
	/// Associate binds this class to the "ResolveComReference" task and its full type name under
	/// Framework20; the Help value is an opaque identifier.
	/// </summary>
	[Help("c9bf5fcf-6453-40ea-b50f-a212adc3e9b5")]
	[Associate(RuntimeVersion.Framework20, "ResolveComReference", "Microsoft.Build.Tasks.ResolveComReference")]
	public class ResolveComReferenceElement : TaskElement {

		/// <summary>
		/// Each constant is both the saved attribute name and the key that a property's getter and
		/// setter share. The three Resolved* names are also reused as keys in the output table.
		/// </summary>
		private const string cDelaySign = "DelaySign";
		private const string cKeyFile = "KeyFile";
		private const string cKeyContainer = "KeyContainer";
		private const string cNoClassMembers = "NoClassMembers";
		private const string cResolvedAssemblyReferences = "ResolvedAssemblyReferences";
		private const string cResolvedFiles = "ResolvedFiles";
		private const string cResolvedModules = "ResolvedModules";
		private const string cStateFile = "StateFile";
		private const string cTypeLibFiles = "TypeLibFiles";
		private const string cTypeLibNames = "TypeLibNames";
		private const string cWrapperOutputDirectory = "WrapperOutputDirectory";

		#region Properties

		/// <summary>
		/// DelaySign and NoClassMembers keep their values as text; the boolean converter governs
		/// only how the grid converts them.
		/// </summary>
		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string DelaySign {
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign, value); }
		}

		/// <summary>
		/// KeyFile and StateFile get a single-file picker, while WrapperOutputDirectory gets a
		/// folder picker.
		/// </summary>
		[Editor (typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string KeyFile {
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		[Category ("Input Parameters")]
		public string KeyContainer {
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category ("Input Parameters")]
		public string NoClassMembers {
			get { return GetAttributeValue(cNoClassMembers); }
			set { SetAttributeValue(cNoClassMembers, value); }
		}

		/// <summary>
		/// ResolvedAssemblyReferences, ResolvedFiles and ResolvedModules are the only [Output]
		/// properties here. They keep a setter, and they also appear in the "Input Parameters"
		/// category.
		/// </summary>
		[Output]
		[Category ("Input Parameters")]
		public string ResolvedAssemblyReferences {
			get { return GetAttributeValue(cResolvedAssemblyReferences); }
			set { SetAttributeValue(cResolvedAssemblyReferences, value); }
		}

		[Output]
		[Category ("Input Parameters")]
		public string ResolvedFiles {
			get { return GetAttributeValue(cResolvedFiles); }
			set { SetAttributeValue(cResolvedFiles, value); }
		}

		[Output]
		[Category ("Input Parameters")]
		public string ResolvedModules {
			get { return GetAttributeValue(cResolvedModules); }
			set { SetAttributeValue(cResolvedModules, value); }
		}

		[Editor (typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string StateFile {
			get { return GetAttributeValue(cStateFile); }
			set { SetAttributeValue(cStateFile, value); }
		}

		[Category ("Input Parameters")]
		public string TypeLibFiles {
			get { return GetAttributeValue(cTypeLibFiles); }
			set { SetAttributeValue(cTypeLibFiles, value); }
		}

		[Category ("Input Parameters")]
		public string TypeLibNames {
			get { return GetAttributeValue(cTypeLibNames); }
			set { SetAttributeValue(cTypeLibNames, value); }
		}

		[Editor (typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string WrapperOutputDirectory {
			get { return GetAttributeValue(cWrapperOutputDirectory); }
			set { SetAttributeValue(cWrapperOutputDirectory, value); }
		}


		#endregion


		/// <summary>
		/// The constructor passes the parent, the node and the comments straight to TaskElement and
		/// adds no behaviour of its own.
		/// </summary>
		public ResolveComReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) {
		}
		
		
		/// <summary>
		/// Gets a collection of output parameters.
		/// </summary>
		/// <returns>A <see cref="Hashtable" /> object whose keys are the supported output parameter names and whose boolean values 
		/// determine if the parameter is a required output parameter.</returns>
		public override Hashtable GetOutputParameters() {
			// Lists ResolvedAssemblyReferences, ResolvedModules and ResolvedFiles, all marked optional (false). Hashtable.Add
			// throws on a repeated key, so each name may be added only once.
			Hashtable h = new Hashtable ();
			
			h.Add (cResolvedAssemblyReferences, false);
			h.Add (cResolvedModules, false);
			h.Add (cResolvedFiles, false);
			
			return h;
		}
	}
}
