/*
 * Loads one assembly at a time, by display name or by file path, and inspects its exported types
 * through reflection to list MSBuild tasks and loggers and to describe each task's public
 * parameters. Load stores the assembly that LoadAssembly returns, and LoadAssembly caches loaded
 * assemblies by the name or path string. Every query then reads the current _assembly; when none
 * is loaded, queries return an empty, null or false result. Task lookups cache their results under
 * the assembly full name joined to the task name, so entries from different assemblies never
 * collide. The class derives from MarshalByRefObject and returns a null lease, so it can be used
 * through a proxy across an application-domain boundary without expiring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BuildSidekick.Core.Properties;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;

namespace BuildSidekick.ProjectDOM
{
  /// <summary>
  /// Browses an assembly for build tasks and loggers.
  /// </summary>
  public class AssemblyBrowser : MarshalByRefObject
  {
    /// <summary>
    /// Display names of the Microsoft.Build.Tasks assembly, one per ToolsVersion;
    /// MicrosoftBuildTasks picks one of them.
    /// </summary>
    private const string cMicrosoftBuildTasks20 = "Microsoft.Build.Tasks, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
    private const string cMicrosoftBuildTasks35 = "Microsoft.Build.Tasks.v3.5, Version=3.5.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
    private const string cMicrosoftBuildTasks40 = "Microsoft.Build.Tasks.v4.0, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
    private const string cMicrosoftBuildTasks451 = "Microsoft.Build.Tasks.v12.0, Version=12.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
    private const string cKeyFormat = "{0}.{1}";
    /// <summary>
    /// Infrastructure property names that DefaultParameter matches, so they never appear as task
    /// parameters.
    /// </summary>
    private const string cDefaultParameterBuildEngine = "BuildEngine";
    private const string cDefaultParameterBuildEngine2 = "BuildEngine2";
    private const string cDefaultParameterBuildEngine3 = "BuildEngine3";
    private const string cDefaultParameterBuildEngine4 = "BuildEngine4";
    private const string cDefaultParameterHostObject = "HostObject";
    private const string cDefaultParameterLog = "Log";

    private string _assemblyName;
    private string _assemblyFile;
    private Assembly _assembly;
    /// <summary>
    /// Loaded assemblies keyed by the name or path string used to load them. Two spellings of the
    /// same assembly are stored as separate entries.
    /// </summary>
    private Dictionary<string, Assembly> _loadedAssemblies;
    /// <summary>
    /// Parameter lists keyed by cKeyFormat. An entry is added only when the task type was found,
    /// and FindTask relies on this.
    /// </summary>
    private Dictionary<string, IList<TaskParameter>> _taskParameters;
    /// <summary>
    /// Help URLs keyed by cKeyFormat; GetTaskHelpUrl checks this before scanning types.
    /// </summary>
    private Dictionary<string, string> _helpUrls = new Dictionary<string, string>();
    /// <summary>
    /// Resolved full type names keyed by cKeyFormat, filled by GetTaskFullName.
    /// </summary>
    private Dictionary<string, string> _taskFullNames;

    #region InitializeLifetimeService method

    /// <summary>
    /// Unlimited lifetime for this object. 
    /// </summary>
    public override object InitializeLifetimeService()
    {
      // infinite life-time for this object
      return null;
    }

    /// <summary>
    /// Gets the full name of the current assembly
    /// </summary>
    public string AssemblyFullName
    {
      // Null until an assembly has been loaded successfully.
      get { return _assembly != null ? _assembly.FullName : null; }
    }

    /// <summary>
    /// Gets the name of the assembly file that represents the current assembly
    /// </summary>
    public string AssemblyFile
    {
      get { return _assemblyFile; }
    }

    /// <summary>
    /// Gets the assembly.
    /// </summary>
    /// <value>The assembly.</value>
    public Assembly Assembly
    {
      get { return _assembly; }
    }

    /// <summary>
    /// Loads the specified assembly.
    /// </summary>
    /// <param name="assembly">The assembly.</param>
    public bool Load(Assembly assembly)
    {
      // Replaces the current assembly but leaves _assemblyName and _assemblyFile unchanged.
      // Passing null clears it, so later queries return empty results.
      _assembly = assembly;
      return _assembly != null;
    }

    /// <summary>
    /// Loads the specified assembly.
    /// </summary>
    /// <param name="assemblyName">Name of the assembly.</param>
    /// <param name="assemblyFile">The assembly file.</param>
    public bool Load(string assemblyName, string assemblyFile)
    {
      // Both values are stored, but LoadAssembly uses the name whenever it is non-empty and
      // ignores the file in that case.
      _assemblyName = assemblyName;
      _assemblyFile = assemblyFile;

      // A failed load yields null, which clears any previously loaded assembly and makes this
      // overload return false.
      return Load(LoadAssembly());
    }

    #endregion InitializeLifetimeService method

    #region Constructors

    /// <summary>
    /// Empty strings mean LoadAssembly loads nothing until Load(name, file) supplies a value.
    /// _helpUrls is created where it is declared.
    /// </summary>
    public AssemblyBrowser()
    {
      _assemblyName = string.Empty;
      _assemblyFile = string.Empty;
      _assembly = null;
      _taskParameters = new Dictionary<string, IList<TaskParameter>>();
      _loadedAssemblies = new Dictionary<string, Assembly>();
      _taskFullNames = new Dictionary<string, string>();
    }

    #endregion //Constructors

    /// <summary>
    /// Gets the microsoft build tasks.
    /// </summary>
    /// <value>The microsoft build tasks.</value>
    public static string MicrosoftBuildTasks
    {
      get
      {
        // Static, so it reads the global Project state instead of this browser's assembly. Only
        // the exact strings "3.5", "4.0" and "12.0" select a newer name. Any other version, such
        // as "14.0", or no loaded project falls back to the 2.0 name.
        if (Project.Loaded &&
          Project.ProjectElement.ToolsVersion != null)
        {
          if (Project.ProjectElement.ToolsVersion == "3.5") return cMicrosoftBuildTasks35;
          if (Project.ProjectElement.ToolsVersion == "4.0") return cMicrosoftBuildTasks40;
          if (Project.ProjectElement.ToolsVersion == "12.0") return cMicrosoftBuildTasks451;
        }

        return cMicrosoftBuildTasks20;
      }
    }

    /// <summary>
    /// Determines whether the assembly contains task editors.
    /// </summary>
    public bool AssemblyContainTasksEditors()
    {
      try
      {
        // Any exception is swallowed and gives false. This covers no assembly being loaded and
        // types that fail to load.
        Type[] exportedTypes = _assembly.GetExportedTypes();

        foreach (Type type in exportedTypes)
        {
          // Returns true at the first exported type assignable to TaskElement.
          if (typeof(TaskElement).IsAssignableFrom(type))
          {
            return true;
          }
        }
      }
      catch { }

      return false;
    }

    /// <summary>
    /// Gets the assembly tasks.
    /// </summary>
    public List<string> GetAssemblyTasks()
    {
      // If no assembly is loaded, the exception thrown below is swallowed and this list comes back
      // empty.
      List<string> tasks = new List<string>();

      try
      {
        Type[] exportedTypes = _assembly.GetExportedTypes();

        foreach (Type type in exportedTypes)
        {
          Type taskType = typeof(Microsoft.Build.Framework.ITask);

          if (taskType.IsAssignableFrom(type))
          {
            // Full names are collected here, while GetAssemblyLoggers collects short names.
            tasks.Add(type.FullName);
          }
        }
      }
      catch { }

      return tasks;
    }

    /// <summary>
    /// Gets the loggers.
    /// </summary>
    public List<string> GetAssemblyLoggers()
    {
      List<string> loggers = new List<string>();

      if (_assembly == null) return loggers;

      try
      {
        Type[] exportedTypes = _assembly.GetExportedTypes();

        foreach (Type type in exportedTypes)
        {
          Type loggerType = typeof(Microsoft.Build.Framework.ILogger);

          if (loggerType.IsAssignableFrom(type))
          {
            // Short names only. GetAssemblyLogger matches against these names.
            loggers.Add(type.Name);
          }
        }
      }
      catch { }

      return loggers;
    }

    /// <summary>
    /// Gets the requested logger type.
    /// </summary>
    /// <param name="loggerName">the logger name.</param>
    public Type GetAssemblyLogger(string loggerName)
    {
      if (_assembly == null) return null;

      try
      {
        Type[] exportedTypes = _assembly.GetExportedTypes();

        foreach (Type type in exportedTypes)
        {
          Type loggerType = typeof(Microsoft.Build.Framework.ILogger);

          if (loggerType.IsAssignableFrom(type))
          {
            // Exact, case-sensitive match on the short name. The first matching exported type
            // wins.
            if (type.Name.Equals(loggerName))
            {
              return type;
            }
          }
        }
      }
      catch { }

      return null;
    }

    /// <summary>
    /// Finds the task.
    /// </summary>
    /// <param name="taskName">Name of the task.</param>
    public bool FindTask(string taskName)
    {
      if (_assembly == null) return false;

      // Must match the key GetTaskParameters uses, or the check below would never succeed.
      string key = string.Format(cKeyFormat, _assembly.FullName, taskName);

      // Calling this first fills the parameter cache when the task exists, so the TryGetValue
      // below reports whether a matching task type was found.
      GetTaskParameters(taskName);

      IList<TaskParameter> taskParameters = null;

      // Succeeds only if GetTaskParameters found and cached the task. A name that is not found is
      // never cached, so each call for it scans the exported types again.
      if (_taskParameters.TryGetValue(key, out taskParameters))
        return true;

      return false;
    }

    /// <summary>
    /// Gets the full name of the task type.
    /// </summary>
    /// <param name="taskName">Name of the task.</param>
    public string GetTaskFullName(string taskName)
    {
      if (_assembly == null) return null;

      string key = string.Format(cKeyFormat, _assembly.FullName, taskName);

      string fullName = string.Empty;

      // A cache hit returns immediately. The key keeps the caller's casing, so "copy" and "Copy"
      // are cached separately even though matching ignores case.
      if (_taskFullNames.TryGetValue(key, out fullName))
        return fullName;

      try
      {
        Type[] exportedTypes = _assembly.GetExportedTypes();

        foreach (Type type in exportedTypes)
        {
          Type iTaskType = typeof(Microsoft.Build.Framework.ITask);

          if (iTaskType.IsAssignableFrom(type))
          {
            // Matches either the short or the full name, ignoring case. When two namespaces export
            // the same short name, the first type in exported order wins.
            if (string.Compare(type.Name, taskName, true) == 0 ||
              string.Compare(type.FullName, taskName, true) == 0)
            {
              _taskFullNames.Add(key, type.FullName);

              return type.FullName;
            }
          }
        }
      }
      catch { }

      return null;
    }

    /// <summary>
    /// Gets the help URL string.
    /// </summary>
    /// <param name="taskName">Name of the task.</param>
    public string GetTaskHelpUrl(string taskName)
    {
      if (_assembly == null) return string.Empty;

      string key = string.Format(cKeyFormat, _assembly.FullName, taskName);

      string url = string.Empty;

      if (_helpUrls.TryGetValue(key, out url))
        return url;

      // This method has no try block, so exceptions from GetExportedTypes reach the caller.
      Type[] exportedTypes = _assembly.GetExportedTypes();

      foreach (Type type in exportedTypes)
      {
        Type iTaskType = typeof(Microsoft.Build.Framework.ITask);

        if (iTaskType.IsAssignableFrom(type))
        {
          if (string.Compare(type.Name, taskName, true) == 0 ||
            string.Compare(type.FullName, taskName, true) == 0)
          {
            object[] typeAttributes = type.GetCustomAttributes(true);

            foreach (object taskAttribute in typeAttributes)
            {
              Type taskAttributeType = taskAttribute.GetType();

              // The attribute is matched by its full type name and its Url is read through
              // reflection, so the extension pack assembly does not need to be referenced. The
              // first such attribute decides the result; a non-string Url yields null.
              if (taskAttributeType.FullName == "MSBuild.ExtensionPack.HelpUrlAttribute")
              {
                PropertyInfo urlPropertyInfo = taskAttributeType.GetProperty("Url");

                if (urlPropertyInfo != null)
                {
                  return urlPropertyInfo.GetValue(taskAttribute, null) as string;
                }
              }
            }
          }
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Gets the task properties.
    /// </summary>
    /// <param name="taskName">Name of the task.</param>
    public IList<TaskParameter> GetTaskParameters(string taskName)
    {
      // Returns a new empty list, not null, so callers can iterate without checking.
      if (_assembly == null) return new List<TaskParameter>();

      string key = string.Format(cKeyFormat, _assembly.FullName, taskName);

      IList<TaskParameter> taskParameters = null;

      if (_taskParameters.TryGetValue(key, out taskParameters))
        return taskParameters;

      // If no type matches, this empty list is returned without being cached.
      taskParameters = new List<TaskParameter>();

      // If an exception occurs part way through, the catch returns the parameters built so far,
      // and nothing is cached for this key.
      try
      {
        Type[] exportedTypes = _assembly.GetExportedTypes();

        foreach (Type type in exportedTypes)
        {
          Type taskType = typeof(Microsoft.Build.Framework.ITask);

          if (taskType.IsAssignableFrom(type))
          {
            if (string.Compare(type.Name, taskName, true) == 0 ||
              string.Compare(type.FullName, taskName, true) == 0)
            {
              // GetProperties returns public properties, including inherited ones, so base-class
              // infrastructure properties need the DefaultParameter filter.
              PropertyInfo[] properties = type.GetProperties();

              foreach (PropertyInfo propertyInfo in properties)
              {
                if (!DefaultParameter(propertyInfo.Name))
                {
                  // ...so in this case create our Property Grid parameter wrapper...
                  TaskParameter taskParameter = new TaskParameter(
                    propertyInfo.Name,
                    null,
                    (propertyInfo.GetCustomAttributes(typeof(Microsoft.Build.Framework.OutputAttribute), true).Length > 0),
                    (propertyInfo.GetCustomAttributes(typeof(Microsoft.Build.Framework.RequiredAttribute), true).Length > 0)
                    );

                  var categoryAttributes = propertyInfo.GetCustomAttributes(typeof(CategoryAttribute), true).Cast<CategoryAttribute>();

                  if (categoryAttributes.Count() > 0)
                  {
                    // Only the first Category attribute is used.
                    taskParameter.CategoryName = categoryAttributes.First().Category;
                  }

                  var displayAttribute = propertyInfo.GetCustomAttributes(typeof(DisplayNameAttribute), true).Cast<DisplayNameAttribute>();

                  if (displayAttribute.Count() > 0)
                  {
                    taskParameter.DisplayName = displayAttribute.First().DisplayName;
                  }

                  var readOnlyAttribute = propertyInfo.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Cast<ReadOnlyAttribute>();
                  // An explicit ReadOnlyAttribute takes precedence over the setter check. For
                  // example, [ReadOnly(false)] on a property without a setter gives ReadOnly
                  // false. Without the attribute, a missing setter gives true.
                  taskParameter.ReadOnly = readOnlyAttribute.Count() > 0 ? readOnlyAttribute.First().IsReadOnly : !propertyInfo.CanWrite;
                  // Let's try and see if this is a TaskActionsAttribute
                  object[] taskAttributes = propertyInfo.GetCustomAttributes(true);

                  foreach (object taskAttribute in taskAttributes)
                  {
                    Type attributeType = taskAttribute.GetType();

                    if (attributeType.FullName == "MSBuild.ExtensionPack.TaskActionAttribute")
                    {
                      PropertyInfo taskActionPropertyInfo = attributeType.GetProperty("TaskAction");
                      PropertyInfo requiredPropertyInfo = attributeType.GetProperty("Required");

                      if (taskActionPropertyInfo != null && requiredPropertyInfo != null)
                      {
                        // The cast requires Required to be a bool. If it is not, the cast throws
                        // and the method stops through the catch.
                        taskParameter.TaskActions.Add(taskActionPropertyInfo.GetValue(taskAttribute, null) as string, (bool)requiredPropertyInfo.GetValue(taskAttribute, null));
                      }
                    }
                    else if (attributeType.FullName == "MSBuild.ExtensionPack.DropdownValueAttribute")
                    {
                      PropertyInfo dropdownPropertyInfo = attributeType.GetProperty("Value");

                      if (dropdownPropertyInfo != null)
                      {
                        taskParameter.PossibleValues.Add(dropdownPropertyInfo.GetValue(taskAttribute, null) as string);
                      }
                    }
                  }

                  // Only bool and DateTime keep their own type for editing. Every other type, such
                  // as int or an item array, is presented as string.
                  taskParameter.ParameterValueType = (propertyInfo.PropertyType == typeof(bool) || propertyInfo.PropertyType == typeof(DateTime)) ? propertyInfo.PropertyType : typeof(string);
                  taskParameters.Add(taskParameter);
                }
              }

              // Cached only after every property is processed, so a partially built list is never
              // stored.
              _taskParameters.Add(key, taskParameters);

              // We found the task, we can stop.
              return taskParameters;
            }
          }
        }
      }
      catch { }

      return taskParameters;
    }

    /// <summary>
    /// Determines whether the name is a default task parameter.
    /// </summary>
    /// <param name="name">The name.</param>
    private static bool DefaultParameter(string name)
    {
      // Rebuilt on each call. Contains is case-sensitive, so "log" is not filtered but "Log" is.
      IList<string> defaultValues = new List<string>(
        new string[] {cDefaultParameterBuildEngine,
          cDefaultParameterBuildEngine2,
          cDefaultParameterBuildEngine3,
          cDefaultParameterBuildEngine4,          
          cDefaultParameterHostObject, 
          cDefaultParameterLog});

      return defaultValues.Contains(name);
    }

    /// <summary>
    /// Loads the assembly by name or by file.
    /// </summary>
    private Assembly LoadAssembly()
    {
      Assembly assembly = null;

      try
      {
        // Load only when the assembly is not loaded yet
        if (_assemblyName != null && _assemblyName.Length > 0)
        {
          // Loading by display name uses Assembly.Load. A cache hit skips loading again.
          if (_loadedAssemblies.TryGetValue(_assemblyName, out assembly))
            return assembly;

          assembly = Assembly.Load(_assemblyName);

          _loadedAssemblies.Add(_assemblyName, assembly);
        }
        else if (_assemblyFile != null && _assemblyFile.Length > 0)
        {
          if (_loadedAssemblies.TryGetValue(_assemblyFile, out assembly))
            return assembly;

          // Loading by path uses Assembly.LoadFrom, keyed by the path string as given.
          assembly = Assembly.LoadFrom(_assemblyFile);

          _loadedAssemblies.Add(_assemblyFile, assembly);
        }
      }
      catch (Exception ex)
      {
        // Load failures are only traced. The method then returns null, and Load reports false.
        Trace.TraceInformation(ex.Message);
      }

      return assembly;
    }

    /// <summary>
    /// Gets the assembly info.
    /// </summary>
    public IEnumerable<string> GetAssemblyInfo()
    {
      if (_assembly != null)
      {
        // Three lines, each a localized label from Resources followed by the value: full name,
        // code base and the CLR version the image was built for.
        return new string[]{ 
            String.Format("{0}{1}", Resources.AssemblyFullNameText, _assembly.FullName),
            String.Format("{0}{1}", Resources.AssemblyCodeBaseText, _assembly.CodeBase),
            String.Format("{0}{1}", Resources.AssemblyCLRVersionText, _assembly.ImageRuntimeVersion)
          };
      }

      // An empty array when no assembly is loaded, so callers can enumerate without checking for
      // null.
      return new string[0];
    }

  }
}
