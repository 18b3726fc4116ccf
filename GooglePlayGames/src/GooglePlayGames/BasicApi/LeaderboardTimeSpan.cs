/*
 * Daily is one, Weekly two and AllTime three, so zero names no time span.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The timespan over which scores are being retrieved.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly,
        AllTime
    };
}
