namespace BuildSidekick.Configuration
{
	/// <summary>
	/// Help source.
	/// </summary>
	public enum MsdnHelpSource
	{
		/// <summary>
		/// Local source.
		/// </summary>
		Local = 0,

		/// <summary>
		/// <see cref="http://msdn2.microsoft.com">Internet source</see>.
		/// </summary>
		Internet = 1
	}
}
