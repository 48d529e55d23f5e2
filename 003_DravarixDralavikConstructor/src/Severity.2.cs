/*
 * Levels that rank messages passed to the construction log.
 */
namespace Dravarix.Dralavik.Constructor
{
	public enum Severity
	{
		Information,
		Warning,
		Error
	}
}
