/*
 * The numbering matches Direction: after-Reverse is -1, DoNotDisable is 0 and after-Forward is 1.
 */
namespace AnimationOrTween
{
	/// <summary>
	/// Allows you to choose what to do with the object once the tween finishes.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
