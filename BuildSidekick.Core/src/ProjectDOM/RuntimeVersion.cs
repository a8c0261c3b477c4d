using BuildSidekick.Tools;

namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// Defines .NET assembly runtime version.
    /// </summary>
    public enum RuntimeVersion
    {
        /// <summary>
        /// v2.0.50727
        /// </summary>
        Framework20 = 0,
        
        /// <summary>
        /// v3.5
        /// </summary>
        Framework35 = 1,
        
        /// <summary>
        /// v4.0
        /// </summary>
        Framework40 = 2,

        /// <summary>
        /// v4.5
        /// </summary>
        Framework45 = 3,

        /// <summary>
        /// Any version.
        /// </summary>
        All = 4,
    }
}
