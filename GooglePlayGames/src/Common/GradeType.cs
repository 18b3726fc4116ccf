/*
 * Card grade codes: None is zero, then six grades from Basic at one to Legend at six.
 */
namespace Common
{
	public enum GradeType
	{
		None										= 0,
		Basic										= 1,
		Common										= 2,
		Rear										= 3,
		Epic										= 4,
		Mythic										= 5,
		Legend										= 6
	}
}
