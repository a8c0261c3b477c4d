/*
 * Keeps a project's per-user build settings: named properties, ordered build targets, extra "/p:"
 * project properties and the schema version. They are stored in a response file next to the
 * project file, one switch per line. LoadRSP parses that file into the dictionary, the property
 * list and the schema version. It holds the target names until SetTargetsBuildOrder writes their
 * positions onto the target elements of Project.ProjectElement. SaveRSP rebuilds the text from the
 * current state and the element tree, then writes it. The last text read or written is kept so
 * HasChanged can compare it with a fresh rebuild.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel;

using BuildSidekick.Core.Properties;
using BuildSidekick.Core.Tools;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Configuration
{
    public class BuildConfiguration : ICloneable
    {
        /// <summary>
        /// Text of the response file as last read by LoadRSP or written by SaveRSP; HasChanged
        /// compares against it.
        /// </summary>
        private string _rspFileText = String.Empty;

        private List<string> _buildTargets;
        private PropertyConfigurationInfo _propertyConfigurationInfo;
        private List<PropertyConfiguration> _projectProperties;
        private SchemaVersion _schemaVersion;
        /// <summary>
        /// Target names read by LoadRSP, waiting for SetTargetsBuildOrder; null when nothing is
        /// pending.
        /// </summary>
        private List<string> buildTargets;

        public SchemaVersion SchemaVersion
        {
            get { return _schemaVersion; }
            set { _schemaVersion = value; }
        }

        public bool IsPre35Scheme { get { return SchemaVersion == SchemaVersion.Framework20; } }
        public bool IsPre40Scheme { get { return (Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework20 || Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework35); } }
        public bool IsPre45Scheme { get { return (Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework20 || Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework35 || Project.BuildConfiguration.SchemaVersion == SchemaVersion.Framework40); } }

        public List<PropertyConfiguration> ProjectProperties
        {
            get { return _projectProperties; }
            set { _projectProperties = value; }
        }

        public PropertyConfigurationInfo PropertyConfigurationInfo
        {
            get { return _propertyConfigurationInfo; }
            set { _propertyConfigurationInfo = value; }
        }

        /// <summary>
        /// Rebuilds the whole text on every call, including a walk of the project's element tree,
        /// so the result also changes when target build orders change.
        /// </summary>
        public bool HasChanged { get { return _rspFileText != GetBuildConfigurationText().ToString(); } }

        public BuildConfiguration()
        {
            _propertyConfigurationInfo = new PropertyConfigurationInfo();
            _buildTargets = new List<string>();
            _projectProperties = new List<PropertyConfiguration>();
            _schemaVersion = BuildSidekickConfiguration.Instance.ApplicationConfiguration.InitialSchemaVersion;
        }

        /// <summary>
        /// Checks names case-insensitively across both sequences, treating a null sequence as
        /// absent. Union first drops items that compare equal by the type's own equality. The name
        /// reported is the lowercased group key, e.g. "Config" and "config" give true with
        /// duplicateName "config". It returns false when both inputs are null.
        /// </summary>
        public static bool DuplicatePropertyNamesExists(IEnumerable<PropertyConfiguration> appProperties, IEnumerable<PropertyConfiguration> projectProperties, out string duplicateName)
        {
            duplicateName = null;
            IEnumerable<PropertyConfiguration> allProperties = null;
            if (appProperties != null && projectProperties != null)
            {
                allProperties = appProperties.Union(projectProperties);
            }
            else if (appProperties != null)
            {
                allProperties = appProperties;
            }
            else if (projectProperties != null)
            {
                allProperties = projectProperties;
            }
            if (allProperties == null)
            {
                return false;
            }
            var firstDuplicate = allProperties.GroupBy(property => property.Name.ToLower())
                                    .Select(grp => new { Name = grp.Key, Count = grp.Count() })
                                    .FirstOrDefault(property => property.Count > 1);
            duplicateName = firstDuplicate == null ? null : firstDuplicate.Name;
            return firstDuplicate != null;
        }

        #region ICloneable Members

        /// <summary>
        /// The property dictionary is copied entry by entry, but the clone is given this instance's
        /// own ProjectProperties list, so both objects refer to one list. The loaded response text
        /// is copied too, so HasChanged on the clone compares against the same saved state.
        /// </summary>
        public object Clone()
        {
            BuildConfiguration clone = new BuildConfiguration();
            PropertyConfigurationInfo propertiCloned = _propertyConfigurationInfo.Clone() as PropertyConfigurationInfo;
            if (propertiCloned != null)
            {
                clone.PropertyConfigurationInfo = propertiCloned;
            }
            clone.ProjectProperties = _projectProperties;
            clone.SchemaVersion = _schemaVersion;
            clone._rspFileText = _rspFileText;
            return clone;
        }

        #endregion

        /// <summary>
        /// Directory, file name with its extension, then the current user name, so
        /// "C:\src\app.proj" for user "dev" maps to "C:\src\app.proj.dev".
        /// </summary>
        const string cRspFileNameFormat = "{0}\\{1}.{2}";
        const string cEqual = "=";
        const char cCharEqual = '=';

        const string cProperty = "/property:";
        const string cTarget = "/target:";
        const string cPropertyFormat = "/property:{0}={1}";
        const string cTargetFormat = "/target:{0}";

        const string cProjectProperty = "/p:";
        const string cProjectPropertyFormat = "/p:{0}={1}";
        /// <summary>
        /// Begins with the same "/p:" as cProjectProperty, so any parser must test it before the
        /// general "/p:" prefix.
        /// </summary>
        const string cSchemaVersionProperty = "/p:SchemaVersion=";
        const string cSchemaVersionFormat = "/p:SchemaVersion={0}";

        private string FormatRspFileName(string projectFileName)
        {
            return String.Format(cRspFileNameFormat, Path.GetDirectoryName(projectFileName), Path.GetFileName(projectFileName), Environment.UserName);
        }

        /// <summary>
        /// Nothing is saved while the project has no full path on disk. Any failure while deleting
        /// or writing is wrapped in a ProjectDOMException. _rspFileText is updated only after the
        /// write step returns, so HasChanged stays true after a failed save.
        /// </summary>
        public void SaveRSP()
        {
            if (string.IsNullOrEmpty(Project.ProjectElement.MSBuildProjectFullPath))
            {
                return;
            }
            string rspFileName = FormatRspFileName(Project.ProjectElement.MSBuildProjectFullPath);
            StringBuilder textBuilder = GetBuildConfigurationText();
            try
            {
                if (textBuilder.Length == 0)
                {
                    if (File.Exists(rspFileName))
                    {
                        File.Delete(rspFileName);
                    }
                    return;
                }
                WriteRSP(textBuilder, rspFileName);
            }
            catch (Exception ex)
            {
                throw new ProjectDOMException(Resources.ExceptionCouldNotSaveRsp, ex);
            }
            _rspFileText = textBuilder.ToString();
        }

        /// <summary>
        /// A missing response file leaves all current settings untouched. Properties and the schema
        /// version are applied at once. Target names are only stored, and a later call to
        /// SetTargetsBuildOrder is needed to apply them.
        /// </summary>
        public void LoadRSP(string projectFileName)
        {
            string rspFileName = FormatRspFileName(projectFileName);
            if (!File.Exists(rspFileName))
            {
                return;
            }
            _rspFileText = File.ReadAllText(rspFileName);
            StreamReader rspReader = null;
            try
            {
                rspReader = new StreamReader(rspFileName);
            }
            catch (Exception ex)
            {
                throw new ProjectDOMException(Resources.ExceptionCouldNotLoadRsp, ex);
            }
            buildTargets = ReadRSP(rspReader);
            rspReader.Close();
        }

        /// <summary>
        /// Each target's position in the loaded list becomes its BuildOrder, and the list is then
        /// dropped, so a second call does nothing until LoadRSP runs again.
        /// </summary>
        public void SetTargetsBuildOrder()
        {
            if (buildTargets == null)
            {
                return;
            }
            SetBuildOrder(buildTargets, Project.ProjectElement);
            buildTargets.Clear();
            buildTargets = null;
        }

        /// <summary>
        /// Read-only and hidden flags are cleared before writing, because StreamWriter cannot open
        /// a file that has either flag set. If the user declines to overwrite a read-only file,
        /// nothing is written. After writing, the original attributes are restored except
        /// read-only, which stays cleared.
        /// </summary>
        private static void WriteRSP(StringBuilder stringBuilder, string rspFileName)
        {
            FileAttributes originalFileAttributes = FileAttributes.Normal;
            if (File.Exists(rspFileName))
            {
                originalFileAttributes = File.GetAttributes(rspFileName);
                FileAttributes currentFileAttributes = originalFileAttributes;
                if ((originalFileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    if (MessageBoxUtils.ShowYesNoConfirmationMessage(null, String.Format(Resources.ConfrimationRewriteReadOnly, rspFileName)) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    // XOR removes the flag here because the test above showed that it is set.
                    currentFileAttributes ^= FileAttributes.ReadOnly;
                    File.SetAttributes(rspFileName, currentFileAttributes);
                }
                if ((originalFileAttributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                {
                    currentFileAttributes ^= FileAttributes.Hidden;
                    File.SetAttributes(rspFileName, currentFileAttributes);
                }
            }
            StreamWriter rspWriter = new StreamWriter(rspFileName);

            rspWriter.Write(stringBuilder);
            rspWriter.Close();

            File.SetAttributes(rspFileName, originalFileAttributes & ~FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Reads one switch per line; lines matching no known prefix are ignored. A repeated
        /// "/property:" name overwrites the earlier value through AddProperty, while repeated "/p:"
        /// lines are all appended.
        /// </summary>
        private List<string> ReadRSP(StreamReader streamReader)
        {
            string line = String.Empty;
            List<string> targets = new List<string>();
            while (!streamReader.EndOfStream)
            {
                line = streamReader.ReadLine();
                if (line == null)
                {
                    continue;
                }
                // The prefix holds no "=", so IndexOf finds the first "=" after the name:
                // "/property:Config=Debug" yields name "Config" and value "Debug".
                if (line.StartsWith(cProperty) && line.Contains(cEqual))
                {
                    int nameStartPosition = cProperty.Length;
                    int nameEndPosition = line.IndexOf(cEqual);
                    string name = line.Substring(nameStartPosition, nameEndPosition - nameStartPosition);
                    string value = line.Substring(nameEndPosition + 1);
                    _propertyConfigurationInfo.AddProperty(name, value);
                    continue;
                }
                if (line.StartsWith(cTarget))
                {
                    targets.Add(line.Substring(cTarget.Length));
                    continue;
                }
                // This test must come before the general "/p:" test below, or the schema version
                // would be stored as an ordinary project property.
                if (line.StartsWith(cSchemaVersionProperty))
                {
                    string schemaVersion = line.Substring(cSchemaVersionProperty.Length);
                    // If the text is not a member of the enum, TryParse sets the field to the
                    // enum's zero value and reports nothing.
                    Enum.TryParse(schemaVersion, out _schemaVersion);
                    continue;
                }
                if (line.StartsWith(cProjectProperty))
                {
                    // Splitting at the first "=" only keeps the rest of the line as the value;
                    // "/p:A=b=c" stores "b=c".
                    string[] nameValue = line.Substring(cProjectProperty.Length).Split(new[] { cCharEqual }, 2);
                    // A "/p:" line with no "=" is skipped.
                    if (nameValue.Length >= 2)
                    {
                        _projectProperties.Add(new PropertyConfiguration(nameValue[0], nameValue[1]));
                    }
                    continue;
                }
            }
            return targets;
        }

        /// <summary>
        /// Lines are written in a fixed order: properties, targets sorted by build order, project
        /// properties, then a schema version line that is always present. ReadRSP accepts these
        /// groups in any order.
        /// </summary>
        private StringBuilder GetBuildConfigurationText()
        {
            StringBuilder textBuilder = new StringBuilder();
            foreach (string name in _propertyConfigurationInfo.Keys)
            {
                textBuilder.AppendLine(String.Format(cPropertyFormat, name, _propertyConfigurationInfo[name]));
            }
            List<string> buildTargets = FillBuildTargets();
            foreach (string target in buildTargets)
            {
                textBuilder.AppendLine(String.Format(cTargetFormat, target));
            }
            foreach (PropertyConfiguration projectProperty in _projectProperties)
            {
                if (projectProperty == null)
                {
                    continue;
                }
                textBuilder.AppendLine(String.Format(cProjectPropertyFormat, projectProperty.Name, projectProperty.Value));
            }
            textBuilder.AppendLine(String.Format(cSchemaVersionFormat, _schemaVersion));
            return textBuilder;
        }

        /// <summary>
        /// Returns an empty list when no project is open. Only targets with a BuildOrder other than
        /// -1 are listed, from any depth of the tree, sorted by TargetBuildOrderComparer.
        /// </summary>
        public List<string> FillBuildTargets()
        {
            List<string> buildTargets = new List<string>();
            if (Project.ProjectElement == null)
            {
                return buildTargets;
            }
            List<TargetElement> targets = FillTargets(Project.ProjectElement);
            targets.Sort(new TargetBuildOrderComparer());
            foreach (TargetElement target in targets)
            {
                if (target == null)
                {
                    continue;
                }
                buildTargets.Add(target.Name);
            }
            return buildTargets;
        }

        /// <summary>
        /// Walks the tree depth-first, adding a node before its descendants and skipping null
        /// children.
        /// </summary>
        private List<TargetElement> FillTargets(BaseElement element)
        {
            List<TargetElement> targets = new List<TargetElement>();
            foreach (BaseElement child in element.Children)
            {
                if (child == null)
                {
                    continue;
                }
                if (child.ElementType == ElementType.Target && ((TargetElement)child).BuildOrder != -1)
                {
                    targets.Add(child as TargetElement);
                }
                targets.AddRange(FillTargets(child));
            }
            return targets;
        }

        /// <summary>
        /// List.IndexOf gives -1 for a target whose name is not in the list, which is the value
        /// FillTargets uses to leave a target out. Targets missing from the response file are
        /// therefore excluded from the next save.
        /// </summary>
        private void SetBuildOrder(List<string> buildTargets, BaseElement element)
        {
            foreach (BaseElement child in element.Children)
            {
                if (child == null)
                {
                    continue;
                }
                if (child.ElementType == ElementType.Target)
                {
                    ((TargetElement)child).BuildOrder = buildTargets.IndexOf(child.Name);
                }
                SetBuildOrder(buildTargets, child);
            }
        }
    }
}
