using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.DefaultTaskEditors;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Tasks20;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
	/// <summary>
	/// <c>MSBuildElement</c> class provides methods and properties to work with &lt;MSBuild&gt; task elements.
	/// </summary>
	[Help("76577f6c-7669-44ad-a840-363e37a04d34" )]
	[Associate( RuntimeVersion.Framework20, "MSBuild", "Microsoft.Build.Tasks.MSBuild" )]
	public class MSBuildElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// Attribute names must match the MSBuild task parameters exactly, since they are read and
		/// written as XML attributes.
		/// </summary>
		private const string cProjects = "Projects";
		private const string cProperties = "Properties";
		private const string cRebaseOutputs = "RebaseOutputs";
		private const string cRunEachTargetSeparately = "RunEachTargetSeparately";
		private const string cStopOnFirstFailure = "StopOnFirstFailure";
		private const string cTargetOutputs = "TargetOutputs";
		/// <summary>
		/// Targets is stored as one semicolon-delimited string, for example "Build;Test".
		/// </summary>
		private const string cTargets = "Targets";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>Projects</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Description( "Set of MSBuild project files to build" )]
		[Required]
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string Projects
		{
			get
			{
				return GetAttributeValue( cProjects );
			}

			set
			{
				SetAttributeValue( cProjects, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>Properties</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Description( "Semicolon-delimited properties to be passed to the projects being built (every property should be in format propertyname=propertyvalue)" )]
		public string Properties
		{
			// Stored as text, for example "Configuration=Release;Platform=x86"; no format check is
			// done here.
			get
			{
				return GetAttributeValue( cProperties );
			}

			set
			{
				SetAttributeValue( cProperties, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>RebaseOutputs</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Description( "If set to True, relative paths in TargetOutputs will be adjusted relatively to the calling project" )]
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string RebaseOutputs
		{
			// Boolean options stay strings so they can hold property references as well as True or
			// False; the converter only offers choices in the grid.
			get
			{
				return GetAttributeValue( cRebaseOutputs );
			}

			set
			{
				SetAttributeValue( cRebaseOutputs, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>RunEachTargetSeparately</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		[Description( "If set to True, every target within the project will be built separately, regardless of success/failure of previous targets" )]
		public string RunEachTargetSeparately
		{
			get
			{
				return GetAttributeValue( cRunEachTargetSeparately );
			}

			set
			{
				SetAttributeValue( cRunEachTargetSeparately, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>StopOnFirstFailure</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Description( "If set to True, error in one of the projects stops building the remaining ones" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		[Category( "Input Parameters" )]
		public string StopOnFirstFailure
		{
			get
			{
				return GetAttributeValue( cStopOnFirstFailure );
			}

			set
			{
				SetAttributeValue( cStopOnFirstFailure, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>TargetOutputs</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[ReadOnly( true )]
		[Output]
		[Category( "Input Parameters" )]
		[Description( "Set of output items returned from built projects" )]
		public string TargetOutputs
		{
			// Read-only and get-only because the called projects produce this value; it exists in
			// the grid only for display.
			get
			{
				return GetAttributeValue( cTargetOutputs );
			}
		}
		/// <summary>
		/// Gets or sets <c>Targets</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Description( "Semicolon-delimited targets to be build in the projects" )]
		[Editor( typeof( TargetSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string Targets
		{
			get
			{
				return GetAttributeValue( cTargets );
			}

			set
			{
				SetAttributeValue( cTargets, value );
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates MSBuild element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public MSBuildElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
			base( parent, node, comments )
		{
		}

		#endregion
		#region base element overrides
		/// <summary>
		/// Get output parameters of the task
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// TargetOutputs is the only output listed, and its flag is true.
			Hashtable parameters = new Hashtable();
			parameters.Add( cTargetOutputs, true );
			return parameters;
		}
		#endregion
	}

}
