/*
 * Maps property names to values for the "/property:" lines of a response file. It adds an upsert
 * helper and a copying Clone to the base dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;

using BuildSidekick.Editors;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Configuration
{
    [Serializable]
    public class PropertyConfigurationInfo : Dictionary<string, string>, ICloneable
    {
        /// <summary>
        /// The base dictionary's deserialization constructor, which binary deserialization of a
        /// Dictionary-derived type calls.
        /// </summary>
        public PropertyConfigurationInfo(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

    	public PropertyConfigurationInfo()
        {
        }

        /// <summary>
        /// A name that is already present has its value replaced, so the last value wins. Keys
        /// compare case-sensitively, because the base dictionary is built with its default
        /// comparer.
        /// </summary>
        public void AddProperty(string name, string value)
        {
            if (ContainsKey(name))
            {
                this[name] = value;
            }
            else
            {
                this.Add(name, value);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies every entry into a new dictionary; the strings are shared, since they are
        /// immutable.
        /// </summary>
        public object Clone()
        {
            PropertyConfigurationInfo clone = new PropertyConfigurationInfo();
            foreach (string propertyName in this.Keys)
            {
                clone.Add(propertyName, this[propertyName]);
            }
            return clone;
        }

        #endregion
    }
}
