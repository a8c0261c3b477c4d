/*
 * Three log severities, information, warning and error, in ascending integer order.
 */
namespace BuildSidekick.ProjectDOM
{
	public enum LogViewSeverity
	{
		Information = 0,
		Warning = 1,
		Error = 2
	}
}
