using System;
using System.Collections;
using System.Reflection;

namespace BuildSidekick.GAC
{
    /// <summary>
    /// Lists the assemblies in the global assembly cache through a non-public framework type
    /// reached by reflection.
    /// </summary>
    static class GacBrowser
    {
        public static ArrayList ReadGAC()
        {
            // The type is looked up by name at run time. If it cannot be found, fusionType is
            // null.
            var fusionType = Type.GetType(cFusionTypeName);

            var readCache = fusionType.GetMethod(cReadCacheMethod, BindingFlags.Static | BindingFlags.Public);
            // This flag is passed to ReadCache to choose the global assembly cache.
            const uint asmCacheGac = 0x2;

            var list = new ArrayList();
                // ReadCache fills the list passed in. It is invoked as a static method, so the
                // target is null.
                readCache.Invoke(null, new object[] {list, null, asmCacheGac});

            return list;
        }

        private const string cFusionTypeName = "Microsoft.Win32.Fusion";
        private const string cReadCacheMethod = "ReadCache";
    }
}
