/// <summary>
/// Log levels ordered by severity, from VERBOSE as 0 to ERROR as 3.
/// </summary>
public enum GPLogLevel
{
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}
