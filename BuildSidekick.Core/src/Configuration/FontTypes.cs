/*
 * Bold, italic and normal font styles, numbered zero through two.
 */
namespace BuildSidekick.Configuration
{	
	public enum FontTypes
	{
		Bold = 0,
		Italic = 1,
		Normal = 2
	}
}
