/*
 * Card property codes: None is zero, and the ten properties run from one to ten (NotAttack and
 * NotDefense are 9 and 10).
 */
namespace Common
{
	public enum CardPropertyType
	{
		None										= 0,
		Guard										= 1,
		Preferment									= 2,
		Grow										= 3,
		FirstAttack									= 4,
		Speed										= 5,
		Shield										= 6,
		AttackMode									= 7,
		DefendMode									= 8,
		NotAttack									= 9,
		NotDefense									= 10
	}
}
