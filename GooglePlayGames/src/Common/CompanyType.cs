/*
 * Company codes, with None at zero and nineteen companies numbered one to nineteen. Since every
 * value is written out, inserting a member does not shift the others' numbers, and a new member
 * needs an unused number.
 */
namespace Common
{
	public enum CompanyType
	{
		None										= 0,
		MilitaryCamp								= 1,
		Palace										= 2,
		Etc											= 3,
		Vatican										= 4,
		Necromanci									= 5,
		MagicTower									= 6,
		Freedom										= 7,
		Combatant									= 8,
		Priest										= 9,
		Meister										= 10,
		FirstCompany								= 11,
		BlueHeartTeam								= 12,
		SecondCompany								= 13,
		KeeperOfTheForest							= 14,
		MagicFaction								= 15,
		BlackteethTeam								= 16,
		Leaderoftheroad								= 17,
		WorldTreeFaction							= 18,
		RedManeTeam									= 19
	}
}
