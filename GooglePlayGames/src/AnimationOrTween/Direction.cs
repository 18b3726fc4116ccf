/*
 * The values are signed: Reverse and Forward are negatives of each other, and Toggle sits at zero.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// Direction dictates which way the tweened value moves. It can either be forward or backwards.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
