/*
 * TopScores is one and PlayerCentered follows as two, so zero is unnamed.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered
    };
}
