using SelleRia.Common;

namespace SelleRia.Client
{
    /// <summary>
    /// What JsonWebSocket asks while ordering received packets.
    /// </summary>
    public interface IPacketEventManager
    {
        /// <summary>
        /// How many sequenced packets have run; the next expected seed is one more.
        /// </summary>
        int RecvPacketCount { get; }

        /// <summary>
        /// Counts pk as run; false when its seed is not the next expected one.
        /// </summary>
        bool RecvCheck(Packet pk);
    }
}
