using SelleRia.Common;

namespace SelleRia.Client
{
    /// <summary>
    /// The send queue, numbering requests with seeds from 1, and the count of packets received
    /// in seed order.
    /// </summary>
    public class PacketManager<TQueue> where TQueue : IPacketQueue, new()
    {
        TQueue sendPackets = new TQueue();
        int sendSeed = 0;
        volatile int recvPacketCount = 0;

        public Packet Enqueue(string name, string data)
        {
            lock (sendPackets)
            {
                var pk = new Packet(name, data, ++sendSeed);
                sendPackets.Enqueue(pk);
                return pk;
            }
        }

        public bool TryPeek(out Packet pk)
        {
            return sendPackets.TryPeek(out pk);
        }

        /// <summary>
        /// Drops the head request once its reply has come.
        /// </summary>
        public void Pop()
        {
            lock (sendPackets)
                if (sendPackets.Count > 0) sendPackets.Dequeue(out _);
        }

        public int RecvPacketCount
        {
            get { return recvPacketCount; }
        }

        /// <summary>
        /// Counts seed as received when it is the next one and returns the new count, e.g. 1 for
        /// the first packet; any other seed returns -1 and changes nothing.
        /// </summary>
        public int RecvCheckSeedIndex(int seed)
        {
            if (seed != recvPacketCount + 1)
                return -1;
            recvPacketCount = seed;
            return seed;
        }
    }
}
