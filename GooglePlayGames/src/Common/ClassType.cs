/*
 * Player class codes: None is zero, then ranks ascend from Bronze at one to GrandMaster at six.
 */
namespace Common
{
	public enum ClassType
	{
		None										= 0,
		Bronze										= 1,
		Silver										= 2,
		Gold										= 3,
		Platinum									= 4,
		Master										= 5,
		GrandMaster									= 6
	}
}
