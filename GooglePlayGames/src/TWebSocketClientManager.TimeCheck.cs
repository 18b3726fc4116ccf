using AlphaCommon;

/// <summary>
/// The match timer messages: each raises the timer event for the team it names.
/// </summary>
public partial class TWebSocketClientManager
{
    void OnTimeCheckStartMessage(TimeCheckStartOneWayMessage message)
    {
        Utility.SafeInvoke(eventTimerStart, message.Team);
    }

    void OnTimeCheckEndMessage(TimeCheckEndOneWayMessage message)
    {
        Utility.SafeInvoke(eventTimerEnd, message.Team);
    }
}
