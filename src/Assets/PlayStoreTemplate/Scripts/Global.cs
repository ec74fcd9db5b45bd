// Values kept across scene loads.
public class Global
{
	/// <summary>
	/// Static, so they outlive scene loads; tests reset them by hand.
	/// </summary>
	public static int level = 0;
	public static bool skippedLevelFlag = false;
	public static bool showAdFlag = false;
}
