/*
 * Exposes the schema version as the single editable property, labelled "Schema Version" in
 * property grids.
 */
using System;
using System.ComponentModel;

namespace BuildSidekick.Configuration
{
    public class EngineProperties
    {
		#region Constructors

		public EngineProperties(SchemaVersion schemaVersion)
        {
			SchemaVersion = schemaVersion;
        }

		#endregion

        #region Properties

        [DisplayName("Schema Version")]
        public SchemaVersion SchemaVersion { get; set; }

        #endregion
    }
}
