/// <summary>
/// Banner sizes. BANNER is 1 and the others follow as 2 to 5.
/// </summary>
public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER,
	FULL_BANNER,
	LEADERBOARD,
	MEDIUM_RECTANGLE
}
