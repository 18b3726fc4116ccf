/*
 * Card kind codes, with None at zero and five kinds numbered one to five.
 */
namespace Common
{
	public enum CardType
	{
		None										= 0,
		Leader										= 1,
		Solider										= 2,
		Equip										= 3,
		Focus										= 4,
		Instant										= 5
	}
}
