/*
 * Exposes the attributes of a GetFrameworkPath task element as string properties, registered
 * through Associate under RuntimeVersion.Framework40 with the task name and its fully qualified
 * type name. Each property is a thin wrapper that reads and writes one XML attribute through the
 * inherited GetAttributeValue and SetAttributeValue, keyed by a private constant, so the class
 * keeps no state of its own. GetOutputParameters returns the attribute names listed as outputs,
 * each mapped to a boolean flag.
 */
using System.Collections.Generic;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Help("5b7bcdd7-d4a0-442d-af29-8aadb3b10598"),
	 Associate(RuntimeVersion.Framework40, "GetFrameworkPath", "Microsoft.Build.Tasks.GetFrameworkPath")]
	public class GetFrameworkPathElement : TaskElement
	{
		#region Private

		/// <summary>
		/// Each constant is the exact attribute name used by the accessors; cPathAttribute is also
		/// the key in the output table, so renaming it changes both places.
		/// </summary>
		private const string cPathAttribute = "Path";
		private const string cFrameworkVersion11PathAttribute = "FrameworkVersion11Path";
		private const string cFrameworkVersion20PathAttribute = "FrameworkVersion20Path";
		private const string cFrameworkVersion30PathAttribute = "FrameworkVersion30Path";
		private const string cFrameworkVersion35PathAttribute = "FrameworkVersion35Path";
		private const string cFrameworkVersion40PathAttribute = "FrameworkVersion40Path";

		#endregion

		#region Properties

		/// <summary>
		/// Marked Output but still settable: assigning it writes the attribute just as an input
		/// property would.
		/// </summary>
		[Output, Category(cCategoryInputParameters)]
		public string Path
		{
			get { return GetAttributeValue(cPathAttribute); }
			set { SetAttributeValue(cPathAttribute, value); }
		}

		/// <summary>
		/// The five version-specific properties follow the same pattern as Path, each bound to its
		/// own attribute.
		/// </summary>
		[Output, Category(cCategoryInputParameters)]
		public string FrameworkVersion11Path
		{
			get { return GetAttributeValue(cFrameworkVersion11PathAttribute); }
			set { SetAttributeValue(cFrameworkVersion11PathAttribute, value); }
		}

		[Output, Category(cCategoryInputParameters)]
		public string FrameworkVersion20Path
		{
			get { return GetAttributeValue(cFrameworkVersion20PathAttribute); }
			set { SetAttributeValue(cFrameworkVersion20PathAttribute, value); }
		}

		[Output, Category(cCategoryInputParameters)]
		public string FrameworkVersion30Path
		{
			get { return GetAttributeValue(cFrameworkVersion30PathAttribute); }
			set { SetAttributeValue(cFrameworkVersion30PathAttribute, value); }
		}

		[Output, Category(cCategoryInputParameters)]
		public string FrameworkVersion35Path
		{
			get { return GetAttributeValue(cFrameworkVersion35PathAttribute); }
			set { SetAttributeValue(cFrameworkVersion35PathAttribute, value); }
		}

		[Output, Category(cCategoryInputParameters)]
		public string FrameworkVersion40Path
		{
			get { return GetAttributeValue(cFrameworkVersion40PathAttribute); }
			set { SetAttributeValue(cFrameworkVersion40PathAttribute, value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Adds nothing; parent, node and comments pass unchanged to the TaskElement constructor.
		/// </summary>
		public GetFrameworkPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds a new table on every call, so a caller that changes it does not affect later
		/// calls.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// The table holds one entry, "Path" mapped to false; the version-specific attributes
			// are not listed here.
			hashtable.Add(cPathAttribute, false);
			return hashtable;
		}

		#endregion
	}
}
