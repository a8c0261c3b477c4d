using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Finds the typed editor of a task. The editors are the TaskElement classes of the assemblies
	/// named in the CustomTaskEditors setting, each bound by [Associate] to task names for a
	/// runtime version.
	/// </summary>
	public static class TaskWrappersFactory
	{
		#region Fields
		/// <summary>
		/// Task name (short or full) to the editors associated with it; filled on first use.
		/// </summary>
		private static Dictionary<string, List<KeyValuePair<AssociateAttribute, Type>>> _associations;
		private static readonly object _syncRoot = new object();
		#endregion

		#region Methods
		/// <summary>
		/// A new instance of the editor associated with the node's name for the project's schema
		/// version. Where that version has no editor for the task, the nearest lower version's is
		/// taken, and RuntimeVersion.All last. Null when there is none.
		/// </summary>
		public static TaskElement GetTaskWrapper(BaseElement parent, XmlNode node, List<XmlComment> comments)
		{
			lock (_syncRoot)
			{
				if (_associations == null)
					LoadEditors();

				List<KeyValuePair<AssociateAttribute, Type>> candidates;
				if (!_associations.TryGetValue(node.Name, out candidates))
					return null;

				RuntimeVersion version = GetRuntimeVersion();
				RuntimeVersion bestVersion = RuntimeVersion.All;
				Type best = null;
				foreach (KeyValuePair<AssociateAttribute, Type> candidate in candidates)
				{
					RuntimeVersion candidateVersion = candidate.Key.RuntimeVersion;
					if (candidateVersion == RuntimeVersion.All)
					{
						if (best == null)
							best = candidate.Value;
					}
					else if (candidateVersion <= version &&
						(best == null || bestVersion == RuntimeVersion.All || candidateVersion > bestVersion))
					{
						best = candidate.Value;
						bestVersion = candidateVersion;
					}
				}

				if (best == null)
					return null;

				return (TaskElement)Activator.CreateInstance(best, parent, node, comments);
			}
		}

		/// <summary>
		/// Forgets the editors found so far, so the next lookup scans the CustomTaskEditors setting
		/// again (after the Options dialog changed it).
		/// </summary>
		public static void Reset()
		{
			lock (_syncRoot)
				_associations = null;
		}

		/// <summary>
		/// The runtime version of the project's schema; the members of both enumerations line up.
		/// </summary>
		private static RuntimeVersion GetRuntimeVersion()
		{
			if (Project.BuildConfiguration == null)
				return RuntimeVersion.Framework45;

			switch (Project.BuildConfiguration.SchemaVersion)
			{
				case SchemaVersion.Framework20: return RuntimeVersion.Framework20;
				case SchemaVersion.Framework35: return RuntimeVersion.Framework35;
				case SchemaVersion.Framework40: return RuntimeVersion.Framework40;
				default: return RuntimeVersion.Framework45;
			}
		}

		/// <summary>
		/// Loads each editor assembly once; a relative name is found beside the program. An
		/// assembly that fails to load is traced and skipped.
		/// </summary>
		private static void LoadEditors()
		{
			_associations = new Dictionary<string, List<KeyValuePair<AssociateAttribute, Type>>>(StringComparer.OrdinalIgnoreCase);

			HashSet<string> paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (string entry in BuildSidekickConfiguration.Instance.ApplicationConfiguration.CustomTaskEditors)
			{
				if (String.IsNullOrEmpty(entry))
					continue;

				string path = Path.IsPathRooted(entry) ? entry : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, entry);
				if (!paths.Add(path))
					continue;

				try
				{
					foreach (Type type in Assembly.LoadFrom(path).GetExportedTypes())
					{
						if (type.IsAbstract || !typeof(TaskElement).IsAssignableFrom(type))
							continue;

						foreach (AssociateAttribute association in type.GetCustomAttributes(typeof(AssociateAttribute), false))
						{
							foreach (string name in association.AssociatedElementNames)
							{
								List<KeyValuePair<AssociateAttribute, Type>> list;
								if (!_associations.TryGetValue(name, out list))
									_associations[name] = list = new List<KeyValuePair<AssociateAttribute, Type>>();
								list.Add(new KeyValuePair<AssociateAttribute, Type>(association, type));
							}
						}
					}
				}
				catch (Exception e)
				{
					Logger.TraceEvent(TraceEventType.Warning, path, e);
				}
			}
		}
		#endregion
	}
}
