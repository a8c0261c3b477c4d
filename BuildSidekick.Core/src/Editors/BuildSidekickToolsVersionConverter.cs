using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Build.Evaluation;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Offers the tools versions of the installed MSBuild toolsets, or the well-known versions when
    /// none can be read; the list is not exclusive, so any typed text is still accepted.
    /// </summary>
    public class BuildSidekickToolsVersionConverter : StringConverter
    {
        private static readonly string[] cDefaultToolsVersions = new string[] { "2.0", "3.5", "4.0", "12.0" };

        /// <summary>
        /// Read once per process, on first use.
        /// </summary>
        private static StandardValuesCollection _toolsVersions = null;

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (_toolsVersions == null)
            {
                _toolsVersions = new StandardValuesCollection(GetToolsVersions());
            }
            return _toolsVersions;
        }

        private static string[] GetToolsVersions()
        {
            List<string> versions = new List<string>();
            try
            {
                ProjectCollection projectCollection = new ProjectCollection(
                        ToolsetDefinitionLocations.ConfigurationFile |
                        ToolsetDefinitionLocations.Registry);
                foreach (Toolset toolset in projectCollection.Toolsets)
                {
                    if (!string.IsNullOrEmpty(toolset.ToolsVersion) && !versions.Contains(toolset.ToolsVersion))
                    {
                        versions.Add(toolset.ToolsVersion);
                    }
                }
            }
            catch (Exception)
            {
                // No readable toolset: the well-known versions below are offered instead.
            }

            if (versions.Count == 0)
            {
                return cDefaultToolsVersions;
            }

            versions.Sort(CompareVersions);
            return versions.ToArray();
        }

        /// <summary>
        /// Numeric order where both parse ("4.0" before "12.0"), text order otherwise.
        /// </summary>
        private static int CompareVersions(string x, string y)
        {
            Version vx, vy;
            if (Version.TryParse(x, out vx) && Version.TryParse(y, out vy))
            {
                return vx.CompareTo(vy);
            }
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
