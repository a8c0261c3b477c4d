using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Provides a programming object model for the CallTarget task contained in msbuild
	/// </summary>
	/// <remarks>
	/// This class was automatically generated.
	/// <para/>
	/// The original task documentation is as follows:
	/// <para/>
	/// Calls one or more targets
	/// <para/>
	/// <para>
	/// Task Parameters</para>
	/// <table><tr><td>Parameter</td>
	/// <td>Description</td>
	/// </tr><tr><td>RunEachTargetSeparately</td>
	/// <td>Optional Boolean parameter. If true, each project's targets built separately.
	/// In the absence of other parameters, the target will run once per project. Otherwise
	/// (meaning the target will run once per unique combination of project path and
	/// other parameters). Each target is run in a separate request, in separate node
	/// reuse cycle. This means that these targets execute in parallel during a multiple
	/// proc build, but can not share common sub-targets and tasks with any other builds.
	/// If false (which is the default), all projects' targets will be batched together
	/// into a single request, so running once per project is not guaranteed, and all
	/// targets will be run in the same request in the same node reuse cycle (MSBuild
	/// 4.0 and greater).</td>
	/// </tr><tr><td>TargetOutputs</td>
	/// <td>Optional Output parameter. The cumulated overall target outputs.</td></tr>
	/// <tr><td>Targets</td>
	/// <td>Required for all parameters except UseResultsCache. The list of targets to
	/// call. Set this to the list of targets to run.</td>
	/// </tr><tr><td>UseResultsCache</td>
	/// <td>Optional Boolean parameter. Only available in MSBuild 4.0. Default is true.
	/// If true, cache the target outputs of the previous call, and return them if the
	/// same target is called multiple times, rather than rerunning the target and overwriting
	/// those results.</td>
	/// </tr></table>
	/// </remarks>
	[AssociateAttribute(RuntimeVersion.Framework40, "CallTarget", "Microsoft.Build.Tasks.CallTarget")]
	[Help("bb1fe2c4-4383-436f-8326-c24cc4a46150")]
	public class CallTargetElement : TaskElement
	{
		#region private attribute constants

		/// <summary>
		/// These are the attribute names written on the CallTarget element.
		/// </summary>
		private const String cRunEachTargetSeparatelyAttribute = "RunEachTargetSeparately";
		private const String cTargetOutputsAttribute = "TargetOutputs";
		/// <summary>
		/// This constant's name is used as it stands. Only its value, Targets, reaches the XML, so
		/// renaming the identifier does not change the attribute.
		/// </summary>
		private const String cTargetsAttribute = "Targets";
		private const String cUseResultsCacheAttribute = "UseResultsCache";

		#endregion
        
		#region public properties

		/// <summary>
		/// Optional parameter RunEachTargetSeparately of type bool
		/// </summary>
		/// <remarks>If true, each project's targets built separately. In the absence of other parameters, the target will run once per project. Otherwise (meaning the target will run once per unique combination of project path and other parameters). Each target is run in a separate request, in separate node reuse cycle. This means that these targets execute in parallel during a multiple proc build, but can not share common sub-targets and tasks with any other builds. If false (which is the default), all projects' targets will be batched together into a single request, so running once per project is not guaranteed, and all targets will be run in the same request in the same node reuse cycle (MSBuild 4.0 and greater).</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string RunEachTargetSeparately
		{
			// The value is stored as text behind the boolean picker, like the other flags.
			get { return GetAttributeValue(cRunEachTargetSeparatelyAttribute); }
			set { SetAttributeValue(cRunEachTargetSeparatelyAttribute, value); }
		}

		/// <summary>
		/// Optional parameter TargetOutputs of type items
		/// </summary>
		/// <remarks>The cumulated overall target outputs.</remarks>
		[Category("Input Parameters")]
		[Output]
		[ReadOnly(true)]
		public string TargetOutputs
		{
			// Getter only and ReadOnly. The grid displays TargetOutputs but never writes it.
			get { return GetAttributeValue(cTargetOutputsAttribute); }
		}

		/// <summary>
		/// Required parameter Targets of type items
		/// </summary>
		/// <remarks>The list of targets to call. Set this to the list of targets to run.</remarks>
		[Category("Input Parameters")]
		[Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		[ContainsTargetsAttribute]
		public string Targets
		{
			// The target picker and the ContainsTargets marker apply only to this property. The
			// text may list several target names, and it is stored exactly as given.
			get { return GetAttributeValue(cTargetsAttribute); }
			set { SetAttributeValue(cTargetsAttribute, value); }
		}

		/// <summary>
		/// Optional parameter UseResultsCache of type bool
		/// </summary>
		/// <remarks>Only available in MSBuild 4.0. Default is true. If true, cache the target outputs of the previous call, and return them if the same target is called multiple times, rather than rerunning the target and overwriting those results.</remarks>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseResultsCache
		{
			// Leaving this unset writes no value, so the task's own default applies at build time.
			get { return GetAttributeValue(cUseResultsCacheAttribute); }
			set { SetAttributeValue(cUseResultsCacheAttribute, value); }
		}

		#endregion
        
		#region constructors

		/// <summary>
		/// Create a new instance of this task using the specified <paramref name="parent"/>, <paramref name="node"/> and <paramref name="comments"/>.
		/// </summary>
		public CallTargetElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		#endregion

		#region GetOutputParameters implementation

		/// <summary>
		/// Returns a hashtable of names of output parameters for the CallTarget task as keys and their values as Open/Closed states.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// The only output reported is TargetOutputs, with the state false.
			Hashtable oHashtable = new Hashtable();
			oHashtable.Add(cTargetOutputsAttribute, false);
			return oHashtable;
		}

		#endregion
	}
}
