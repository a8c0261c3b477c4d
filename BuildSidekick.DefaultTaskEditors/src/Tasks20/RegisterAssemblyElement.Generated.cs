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
	/// <c>RegisterAssemblyElement</c> class provides methods and properties to work with &lt;RegisterAssembly&gt; task elements.
	/// </summary>
	[Help("ba5f19ac-6764-4d28-9b79-a86de58f8987" )]
	[Associate( RuntimeVersion.Framework20, "RegisterAssembly", "Microsoft.Build.Tasks.RegisterAssembly" )]
	public class RegisterAssemblyElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// These names are read and written as XML attributes on the RegisterAssembly element, so
		/// they must match its parameters exactly.
		/// </summary>
		private const string cAssemblies = "Assemblies";
		private const string cAssemblyListFile = "AssemblyListFile";
		private const string cCreateCodeBase = "CreateCodeBase";
		private const string cTypeLibFiles = "TypeLibFiles";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>Assemblies</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Required]
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string Assemblies
		{
			// Assemblies is required; the files editor lets several paths be picked into one
			// string.
			get
			{
				return GetAttributeValue( cAssemblies );
			}

			set
			{
				SetAttributeValue( cAssemblies, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>AssemblyListFile</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		public string AssemblyListFile
		{
			get
			{
				return GetAttributeValue( cAssemblyListFile );
			}

			set
			{
				SetAttributeValue( cAssemblyListFile, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>CreateCodeBase</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		[Category( "Input Parameters" )]
		public string CreateCodeBase
		{
			// Kept as a string so a property reference can stand in for True or False.
			get
			{
				return GetAttributeValue( cCreateCodeBase );
			}

			set
			{
				SetAttributeValue( cCreateCodeBase, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>TypeLibFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Output]
		public string TypeLibFiles
		{
			// TypeLibFiles is an output but has a setter, so the grid still edits it.
			get
			{
				return GetAttributeValue( cTypeLibFiles );
			}

			set
			{
				SetAttributeValue( cTypeLibFiles, value );
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates RegisterAssembly element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public RegisterAssemblyElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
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
			// TypeLibFiles is the only output listed, with its flag set to true.
			Hashtable parameters = new Hashtable();
			parameters.Add( cTypeLibFiles, true );
			return parameters;
		}
		#endregion
	}

}
