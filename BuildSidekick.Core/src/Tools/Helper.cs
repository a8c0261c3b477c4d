/*
 * A registry check for .NET 3.5 and an AddRange extension for StringCollection.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Linq;

using Microsoft.Win32;

namespace BuildSidekick.Tools
{
    public static class Helper
    {
        private const string cNetFx35RegistryKey = @"Software\Microsoft\NET Framework Setup\NDP\v3.5";

        public static bool IsDotNet35Installed
        {
            get
            {
                bool result = false;

                // The key's presence alone counts as installed. No value under it is read, and a
                // missing key gives false.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(cNetFx35RegistryKey);
                if (rk != null)
                {
                    result = true;
                    rk.Close();
                }

                return result;
            }
        }
        
        public static void AddRange(this StringCollection item, StringCollection values)
        {
            // Cast and ToArray turn the source collection into a string array, which
            // StringCollection's own AddRange accepts.
            item.AddRange(values.Cast<string>().ToArray());
        }
    }
}
