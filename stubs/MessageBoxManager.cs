// Stand-in for MessageBoxManager, the outside helper that relabels the buttons of MessageBox
// through Windows hooks. Mono has no such hooks, so this keeps the captions FormMain sets and
// Register does nothing: the message boxes show their own button texts.

/// <summary>
/// Captions for the MessageBox buttons. A stand-in: the captions are kept but not applied.
/// </summary>
public static class MessageBoxManager
{
	public static string OK { get; set; } = "OK";
	public static string Cancel { get; set; } = "Cancel";
	public static string Abort { get; set; } = "Abort";
	public static string Retry { get; set; } = "Retry";
	public static string Ignore { get; set; } = "Ignore";
	public static string Yes { get; set; } = "Yes";
	public static string No { get; set; } = "No";

	/// <summary>
	/// Does nothing: relabelling needs Windows hooks.
	/// </summary>
	public static void Register()
	{
	}
}
