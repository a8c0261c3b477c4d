namespace BuildSidekick.Versions
{
    /// <summary>
    /// MSBuild tools versions the program refers to by name; each must match a Toolset.ToolsVersion.
    /// </summary>
    public static class ToolsVersions
    {
        public const string V20 = "2.0";
    }
}
