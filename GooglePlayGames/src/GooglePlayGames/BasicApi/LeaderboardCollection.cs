/*
 * Public is one and Social is two, so zero names neither collection.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    };
}
