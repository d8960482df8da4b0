/*
 * Callback type that gets a multiplayer invitation and a flag saying whether to accept it
 * automatically.
 */
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
