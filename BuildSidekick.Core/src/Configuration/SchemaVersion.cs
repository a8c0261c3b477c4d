using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Tools;

namespace BuildSidekick.Configuration
{
	/// <summary>
	/// MSbuild schema version.
	/// </summary>
	[TypeConverter(typeof(EnumDisplayNameConverter))]
	public enum SchemaVersion
	{
		/// <summary>
		/// MSbuild, included in .Net Framework 2.0
		/// </summary>
		[EnumDisplayName(".NET Framework 2.0")]
		Framework20 = 0,

		/// <summary>
		/// MSbuild, included in .Net Framework 3.5
		/// </summary>
		[EnumDisplayName(".NET Framework 3.5")]
		Framework35 = 1,

		/// <summary>
		/// MSbuild, included in .Net Framework 4.0
		/// </summary>
		[EnumDisplayName(".NET Framework 4.0")]
		Framework40 = 2,

        /// <summary>
        /// MSbuild, included in .Net Framework 4.5
        /// </summary>
        [EnumDisplayName(".NET Framework 4.5")]
        Framework45 = 3
	}
}
