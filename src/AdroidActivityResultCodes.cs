/// <summary>
/// Activity result codes. RESULT_OK is -1, so the enum's default value of 0 is RESULT_CANCELED.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}
