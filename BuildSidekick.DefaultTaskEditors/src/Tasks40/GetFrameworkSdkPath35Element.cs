/*
 * Maps the GetFrameworkSdkPath task for RuntimeVersion.Framework40 onto four string properties,
 * each reading and writing one attribute through GetAttributeValue and SetAttributeValue by
 * constant name. Unlike the other task elements in this folder, its properties carry Output
 * without a Category attribute, so they are not grouped under the input-parameter category.
 * GetOutputParameters lists every one of them.
 */
using System.Collections.Generic;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Associate(RuntimeVersion.Framework40, "GetFrameworkSdkPath", "Microsoft.Build.Tasks.GetFrameworkSdkPath"),
	 Help("2ef82b98-02b6-40cf-a9b5-f0e882fb5064")]
	public class GetFrameworkSdkPath35Element : TaskElement
	{
		#region Private

		/// <summary>
		/// The same constants serve as attribute names in the accessors and as keys in the output
		/// table, so renaming one changes both.
		/// </summary>
		private const string cPathAttribute = "Path";
		private const string cFrameworkSdkVersion20PathAttribute = "FrameworkSdkVersion20Path";
		private const string cFrameworkSdkVersion35PathAttribute = "FrameworkSdkVersion35Path";
		private const string cFrameworkSdkVersion40PathAttribute = "FrameworkSdkVersion40Path";

		#endregion

		#region Properties

		/// <summary>
		/// Output-marked but settable, so writing the property stores the attribute like any input
		/// value.
		/// </summary>
		[Output]
		public string Path
		{
			get { return GetAttributeValue(cPathAttribute); }
			set { SetAttributeValue(cPathAttribute, value); }
		}

		[Output]
		public string FrameworkSdkVersion20Path
		{
			get { return GetAttributeValue(cFrameworkSdkVersion20PathAttribute); }
			set { SetAttributeValue(cFrameworkSdkVersion20PathAttribute, value); }
		}

		[Output]
		public string FrameworkSdkVersion35Path
		{
			get { return GetAttributeValue(cFrameworkSdkVersion35PathAttribute); }
			set { SetAttributeValue(cFrameworkSdkVersion35PathAttribute, value); }
		}

		[Output]
		public string FrameworkSdkVersion40Path
		{
			get { return GetAttributeValue(cFrameworkSdkVersion40PathAttribute); }
			set { SetAttributeValue(cFrameworkSdkVersion40PathAttribute, value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Holds no state; the three arguments go unchanged to TaskElement.
		/// </summary>
		public GetFrameworkSdkPath35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Methods

		/// <summary>
		/// All four properties are marked Output and are reported as outputs, with false as their
		/// flag.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A fresh table is created per call, so a caller can modify the result without
			// affecting the next call.
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable.Add(cPathAttribute, false);
			hashtable.Add(cFrameworkSdkVersion20PathAttribute, false);
			hashtable.Add(cFrameworkSdkVersion35PathAttribute, false);
			hashtable.Add(cFrameworkSdkVersion40PathAttribute, false);
			return hashtable;
		}

		#endregion 
	}
}
