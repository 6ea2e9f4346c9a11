/// <summary>
/// A yes/no choice as an enum, where Yes is 0 and No is 1.
/// </summary>
public enum AN_Bool
{
	Yes,

	No,
}
