/*
 * Clan codes, with None at zero and four clans, Etc among them, numbered one to four.
 */
namespace Common
{
	public enum ClanType
	{
		None										= 0,
		Rodella										= 1,
		Codysia										= 2,
		Arma										= 3,
		Etc											= 4
	}
}
