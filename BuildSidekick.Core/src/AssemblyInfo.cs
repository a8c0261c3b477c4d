using System;
using System.Reflection;

namespace BuildSidekick
{
    /// <summary>
    /// Version, company and product of the program, read from the attributes of the core assembly
    /// (every assembly of the program is built with the same values). They name the settings and
    /// log folders.
    /// </summary>
    public static class AssemblyInfo
    {
        private static readonly Assembly _assembly = typeof(AssemblyInfo).Assembly;

        public static Version AssemblyVersion
        {
            get { return _assembly.GetName().Version; }
        }

        public static string AssemblyCompany
        {
            get { return GetAttribute<AssemblyCompanyAttribute>()?.Company ?? String.Empty; }
        }

        public static string AssemblyProduct
        {
            get { return GetAttribute<AssemblyProductAttribute>()?.Product ?? String.Empty; }
        }

        private static T GetAttribute<T>() where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(_assembly, typeof(T));
        }
    }
}
