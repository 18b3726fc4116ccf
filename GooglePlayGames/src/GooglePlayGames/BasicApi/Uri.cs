/*
 * Declares a callback that receives an invitation together with a flag saying whether to
 * auto-accept it.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
