/*
 * Three outcomes declared without numbers, so Success is zero and also the default value.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public enum InitializationStatus
    {
        Success,
        VersionUpdateRequired,
        InternalError
    }
}
