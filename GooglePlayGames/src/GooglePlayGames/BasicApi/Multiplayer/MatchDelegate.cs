using GooglePlayGames.BasicApi.Multiplayer;
namespace GooglePlayGames.BasicApi.Multiplayer {
   /// <summary>
    /// Delegate that receives a turn-based match and whether it should auto-launch.
    /// </summary>
    /// <param name="match">TurnBasedMatch; contains all information needed about the match.</param>
    /// <param name="shouldAutoLaunch">If <c>true</c>, should auto launch.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
