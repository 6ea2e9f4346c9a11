/// <summary>
/// Game request kinds, with gift as 1 and wish as 2.
/// </summary>
public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
