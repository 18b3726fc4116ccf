using System;

namespace SelleRia.Client
{
    /// <summary>
    /// Wait: nothing in flight; Sending: the queue head awaits its reply; PrivateSending: a seed-0
    /// packet went out this update.
    /// </summary>
    public enum SendState
    {
        Wait,
        Sending,
        PrivateSending,
    }

    /// <summary>
    /// A finished request: its command and when it began and ended.
    /// </summary>
    public class SendProtocolEndData
    {
        public string command;
        public DateTime startTime;
        public DateTime endTime;
    }
}
