/*
 * Three options numbered zero to two. Unlike Direction, none is negative, and DoNothing is zero
 * and therefore the default value.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// Allows you to choose how the object's active state will behave before the tween starts playing.
	/// This final active state will remain once the tween finishes.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
