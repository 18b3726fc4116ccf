/*
 * Hidden is one and Revealed follows as two, so a default value of zero matches no member.
 */
namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility of an event.
    /// </summary>
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed
    };
}
