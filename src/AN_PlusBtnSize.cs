/// <summary>
/// Four size options for a plus button, numbered 0 to 3 in order.
/// </summary>
public enum AN_PlusBtnSize
{
	SIZE_SMALL,

	SIZE_MEDIUM,

	SIZE_TALL,

	SIZE_STANDARD,
}
