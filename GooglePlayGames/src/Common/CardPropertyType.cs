/*
 * Card property codes: None is zero, and the eight properties run from one to eight.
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
