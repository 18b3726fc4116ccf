/*
 * Contract for a queue of Packet values with enqueue, dequeue, peek, list snapshot and count.
 */
using System.Collections.Generic;

namespace SelleRia.Common
{
    public interface IPacketQueue
    {
        void Enqueue(Packet pk);
        bool Dequeue(out Packet out_pk);
        bool TryPeek(out Packet out_pk);

        List<Packet> ToList();

        int Count { get; }
    }
}
