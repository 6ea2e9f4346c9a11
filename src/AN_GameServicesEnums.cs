/// <summary>
/// Enums for player connection state, turn-based participant and match state, match outcome, send
/// reliability and match kind.
/// </summary>
public enum GK_PlayerConnectionState
{
	Unknown,

	Connected,

	Disconnected,
}

public enum GK_TurnBasedParticipantStatus
{
	Unknown,

	Invited,

	Declined,

	Matching,

	Active,

	Done
}

public enum GK_TurnBasedMatchStatus
{
	Unknown,

	Open,

	Ended,

	Matching
}

/// <summary>
/// Values are implicit and count up from None as 0 to Fourth as 9.
/// </summary>
public enum GK_TurnBasedMatchOutcome
{
	None,

	Quit,

	Won,

	Lost,

	Tied,

	TimeExpired,

	First,

	Second,

	Third,

	Fourth
}

public enum GK_MatchSendDataMode
{
	RELIABLE,

	UNRELIABLE,
}

public enum GK_MatchType
{
	TurnBased,

	RealTime,
}
