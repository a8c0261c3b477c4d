/*
 * Names four settings by fixed integer codes, starting at zero.
 */
namespace BuildSidekick.Configuration
{	
	public enum DependsOn : int
	{
		AutoDependenciesSearch = 0,
		AutoCheckForUpdates = 1,
		UseProxy = 2,
		MsdnHelpSource = 3
	}
}
