/*
 * Offers, as non-exclusive suggestions, the names of help collections registered through the
 * MSHelpServices COM component, keeping only names that start with one of two prefixes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.Editors;

namespace BuildSidekick.Editors
{
    public class LocalMsdnCollectionConverter : StringConverter
    {
        private static StandardValuesCollection _namespaces = null;

        private const string cMsNetDevFxNamespace = "MS.NETDEVFX";
        private const string cMSDNQTRNamespace = "MS.MSDNQTR";

        /// <summary>
        /// Runs once per application domain, so the list reflects the help registry when the type
        /// was first used. Any failure, such as an unregistered COM component, leaves an empty
        /// list.
        /// </summary>
        static LocalMsdnCollectionConverter()
        {
            List<string> namespaces = new List<string>();
            try
            {
                MSHelpServices.HxRegistryWalkerClass registry = new MSHelpServices.HxRegistryWalkerClass();

                for (int i = 0; i < registry.RegisteredNamespaceList(String.Empty).Count; i++)
                {
                    // Item is called with i + 1, which reads the collection with one-based
                    // indexes.
                    string namespaceName = registry.RegisteredNamespaceList(String.Empty).Item(i + 1).Name;

                    if (namespaceName.StartsWith(cMsNetDevFxNamespace) || namespaceName.StartsWith(cMSDNQTRNamespace))
                    {
                        namespaces.Add(namespaceName);
                    }
                }
            }
            catch
            {
            }
            _namespaces = new StandardValuesCollection(namespaces);
        }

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
            return _namespaces;
        }
    }
}
