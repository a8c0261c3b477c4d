// Stand-in for the .NET Framework's internal Microsoft.Win32.Fusion type that GAC/GacBrowser.cs reflects into; Mono has no such type. Compiled into BuildSidekick.exe so that GacBrowser's Type.GetType finds it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Microsoft.Win32
{
    /// <summary>
    /// Lists the global assembly cache as display names ("Name, Version=…, Culture=…,
    /// PublicKeyToken=…"), the way the framework's Fusion.ReadCache does. Where the runtime has the
    /// framework's own type it is used; under Mono the GAC folders of the running runtime are read.
    /// </summary>
    internal static class Fusion
    {
        /// <summary>ASM_CACHE_GAC, the only cache Mono has.</summary>
        private const uint cAsmCacheGac = 0x2;
        private const string cMonoGacPrefixVariable = "MONO_GAC_PREFIX";

        /// <summary>
        /// Adds to <paramref name="alAssems"/> the display name of every assembly in the cache chosen
        /// by <paramref name="nFlag"/> (only the GAC, 0x2, exists here). GacBrowser passes no
        /// <paramref name="name"/> (null); only the framework's own type reads it.
        /// </summary>
        public static void ReadCache(ArrayList alAssems, string name, uint nFlag)
        {
            if (alAssems == null)
            {
                throw new ArgumentNullException("alAssems");
            }

            // On the .NET Framework the real type sits in mscorlib: defer to it.
            Type framework = typeof(object).Assembly.GetType("Microsoft.Win32.Fusion", false);
            if (framework != null && framework != typeof(Fusion))
            {
                MethodInfo readCache = framework.GetMethod("ReadCache", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (readCache != null)
                {
                    readCache.Invoke(null, new object[] { alAssems, name, nFlag });
                    return;
                }
            }

            if ((nFlag & cAsmCacheGac) == 0)
            {
                return;
            }

            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string gac in GetGacFolders())
            {
                foreach (string assemblyFolder in GetSortedSubfolders(gac))
                {
                    string simpleName = Path.GetFileName(assemblyFolder);
                    foreach (string versionFolder in GetSortedSubfolders(assemblyFolder))
                    {
                        string displayName = GetDisplayName(simpleName, versionFolder);
                        if (displayName != null && seen.Add(displayName))
                        {
                            alAssems.Add(displayName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The folders in <paramref name="folder"/>, in name order; none when it cannot be read.
        /// </summary>
        private static string[] GetSortedSubfolders(string folder)
        {
            string[] subfolders;
            try
            {
                subfolders = Directory.GetDirectories(folder);
            }
            catch (IOException)
            {
                return new string[0];
            }
            catch (UnauthorizedAccessException)
            {
                return new string[0];
            }
            Array.Sort(subfolders, StringComparer.OrdinalIgnoreCase);
            return subfolders;
        }

        /// <summary>
        /// The GAC of the running runtime (beside the folder of its mscorlib, e.g. /usr/lib/mono/4.5
        /// gives /usr/lib/mono/gac), then the one of each MONO_GAC_PREFIX entry.
        /// </summary>
        private static IEnumerable<string> GetGacFolders()
        {
            List<string> folders = new List<string>();

            string corlib = typeof(object).Assembly.Location;
            if (!String.IsNullOrEmpty(corlib))
            {
                string profileFolder = Path.GetDirectoryName(corlib);
                string monoFolder = String.IsNullOrEmpty(profileFolder) ? null : Path.GetDirectoryName(profileFolder);
                if (!String.IsNullOrEmpty(monoFolder))
                {
                    folders.Add(Path.Combine(monoFolder, "gac"));
                }
            }

            string prefixes = Environment.GetEnvironmentVariable(cMonoGacPrefixVariable);
            if (!String.IsNullOrEmpty(prefixes))
            {
                foreach (string prefix in prefixes.Split(Path.PathSeparator))
                {
                    if (prefix.Length > 0)
                    {
                        folders.Add(Path.Combine(Path.Combine(Path.Combine(prefix, "lib"), "mono"), "gac"));
                    }
                }
            }

            List<string> result = new List<string>();
            foreach (string folder in folders)
            {
                string full = Path.GetFullPath(folder);
                if (Directory.Exists(full) && !result.Contains(full))
                {
                    result.Add(full);
                }
            }
            return result;
        }

        /// <summary>
        /// A GAC entry is Name/Version_Culture_PublicKeyToken/Name.dll (or .exe); the culture part is
        /// empty for neutral. Null when the folder holds no such file or its name does not parse.
        /// </summary>
        private static string GetDisplayName(string simpleName, string versionFolder)
        {
            if (!File.Exists(Path.Combine(versionFolder, simpleName + ".dll")) &&
                !File.Exists(Path.Combine(versionFolder, simpleName + ".exe")))
            {
                return null;
            }

            string[] parts = Path.GetFileName(versionFolder).Split('_');
            Version version;
            if (parts.Length != 3 || !Version.TryParse(parts[0], out version))
            {
                return null;
            }
            string culture = parts[1].Length == 0 ? "neutral" : parts[1];
            string token = parts[2].Length == 0 ? "null" : parts[2].ToLowerInvariant();
            return String.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", simpleName, version, culture, token);
        }
    }
}
