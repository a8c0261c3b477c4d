using System;

using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    //
    // Attribute that specifies the schema scheme for that property need to be hidden 
    // during schema scheme switch.
    //
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=true)]
    public class HideForFrameworkAttribute : Attribute 
	{
        private SchemaVersion _schemaVersion;

        public SchemaVersion SchemaVersion
        {
            get 
            {
                return _schemaVersion;
            }
            set 
            {
                _schemaVersion = value;
            }
        }

        /// <summary>
        /// AllowMultiple lets one property be hidden for several schema versions.
        /// </summary>
        public HideForFrameworkAttribute(SchemaVersion schemaVersion)
        {
            _schemaVersion = schemaVersion;
        }
	}
}
