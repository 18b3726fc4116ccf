/*
 * Flavor text kinds: Narration is zero and lines is one, with no None member.
 */
namespace Common
{
	public enum FlavorType
	{
		Narration									= 0,
		lines										= 1
	}
}
