/// <summary>
/// Fade modes: in, out or both, each either at once or after a collision.
/// </summary>
public enum FadeInOutStatus
{
	In,

	Out,

	InOut,

	In_OutAfterCollision,

	InAfterCollision,

	OutAfterCollision,

	InOutAfterCollision,
}
