namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Holds the one AssemblyBrowser that loads the task assemblies named by UsingTask elements.
	/// It lives in the program's own domain: no caller needs the assemblies unloaded.
	/// </summary>
	public static class AssemblyBrowserProxy
	{
		#region Fields
		private static AssemblyBrowser _assemblyBrowser;
		private static readonly object _syncRoot = new object();
		#endregion

		#region Properties
		public static AssemblyBrowser AssemblyBrowser
		{
			get
			{
				lock (_syncRoot)
				{
					return _assemblyBrowser ?? (_assemblyBrowser = new AssemblyBrowser());
				}
			}
		}
		#endregion
	}
}
