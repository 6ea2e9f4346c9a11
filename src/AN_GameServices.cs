/// <summary>
/// Enums for invite responses, leaderboard time windows and scopes, and photo sizes;
/// GK_CollectionType sets GLOBAL to 1 and FRIENDS to 0.
/// </summary>
public enum GK_InviteRecipientResponse
{
	Accepted,

	Declined,

	Failed,

	Incompatible,

	UnableToConnect,

	NoAnswer,
}

public enum GK_TimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0,
}

public enum GK_CollectionType
{
	GLOBAL = 1,
	FRIENDS = 0,
}

public enum GK_PhotoSize
{
	GKPhotoSizeSmall,

	GKPhotoSizeNormal,
}
