/*
 * Card race codes, with None at zero and thirteen races numbered one to thirteen; because the
 * values are explicit, a new race needs the next unused number, fourteen.
 */
namespace Common
{
	public enum RacialType
	{
		None										= 0,
		Human										= 1,
		Vampire										= 2,
		Puppet										= 3,
		Element										= 4,
		Beast										= 5,
		Dwarf										= 6,
		Insect										= 7,
		Gnome										= 8,
		Mechanic									= 9,
		Lycanthrope									= 10,
		Druid										= 11,
		Darkelf										= 12,
		Fairy										= 13
	}
}
