/*
 * Wraps the RegisterAssembly task for Framework45. Four string properties map one-to-one onto XML
 * attributes through the base class's get and set helpers, and grid attributes choose each
 * property's editor or converter. Assemblies is the only required input, and GetOutputParameters
 * names TypeLibFiles as the output.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	using System.Drawing.Design;
	using System.ComponentModel;

	using System.Collections.Generic;
	using System.Collections;
	using System.Xml;

	using Microsoft.Build.Framework;
	
	using BuildSidekick;
	using BuildSidekick.ProjectDOM;
	using BuildSidekick.Editors;

	[Help("ba5f19ac-6764-4d28-9b79-a86de58f8987")]
	[Associate( RuntimeVersion.Framework45, "RegisterAssembly", "Microsoft.Build.Tasks.RegisterAssembly" )]
	public class RegisterAssemblyElement : TaskElement
	{
		/// <summary>
		/// These are the literal attribute names in the XML; cTypeLibFiles also serves as the
		/// output key.
		/// </summary>
		private const string cAssemblies			= "Assemblies";
		private const string cAssemblyListFile		= "AssemblyListFile";
		private const string cCreateCodeBase		= "CreateCodeBase";
		private const string cTypeLibFiles			= "TypeLibFiles";
		
		public RegisterAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			:
			base(parent, node, comments)
		{
		}

		/// <summary>
		/// FilesSelectionEditor lets the user pick several files for the Assemblies value.
		/// </summary>
		[Category( "Input Parameters" )]
		[Required]
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		public string Assemblies
		{
			get { return GetAttributeValue( cAssemblies ); }
			set { SetAttributeValue( cAssemblies, value ); }
		}
		[Category( "Input Parameters" )]
		public string AssemblyListFile
		{
			get { return GetAttributeValue( cAssemblyListFile ); }
			set { SetAttributeValue( cAssemblyListFile, value ); }
		}
		/// <summary>
		/// CreateCodeBase is stored as text; the boolean converter only changes how the grid offers
		/// the value.
		/// </summary>
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string CreateCodeBase
		{
			get { return GetAttributeValue( cCreateCodeBase ); }
			set { SetAttributeValue( cCreateCodeBase, value ); }
		}
		[Output]
		[Category( "Input Parameters" )]
		public string TypeLibFiles
		{
			get { return GetAttributeValue( cTypeLibFiles ); }
			set { SetAttributeValue( cTypeLibFiles, value ); }
		}

		/// <summary>
		/// Gives a fresh table on each call with the single entry TypeLibFiles mapped to true.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();
			ht.Add( cTypeLibFiles, true );

			return ht;
		}
	}
}
