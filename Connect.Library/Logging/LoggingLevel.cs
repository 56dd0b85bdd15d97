/*
 * Six levels, numbered 0 (Verbose) to 5 (Fatal) by declaration order.
 */
namespace Connect.Library.Logging
{
	public enum LoggingLevel
	{
		Verbose,
		Debug,
		Information,
		Warning,
		Error,
		Fatal
	}
}
