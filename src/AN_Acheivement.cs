/// <summary>
/// Two enums choose a leaderboard's player scope and its time window.
/// </summary>
public enum GPCollectionType
{
	GLOBAL,

	FRIENDS,
}

public enum GPBoardTimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0,
}
