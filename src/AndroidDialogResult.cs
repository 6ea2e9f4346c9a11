/// <summary>
/// Possible outcomes of a dialog, including the rated and remind choices.
/// </summary>
public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
