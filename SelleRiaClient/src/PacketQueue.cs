/*
 * A queue of Packets guarded by one lock, with a volatile count kept beside it so TryPeek can
 * report an empty queue without taking the lock.
 */
using System.Collections.Generic;

using SelleRia.Common;

namespace SelleRia.Client
{
    public class PacketQueue : IPacketQueue
    {
        private object thisLock = new object();

        Queue<Packet> packets = new Queue<Packet>();

        volatile int count = 0;

        public PacketQueue()
        {

        }

        public void Enqueue(Packet pk)
        {
            lock (thisLock)
            {
                packets.Enqueue(pk);
                count++;
            }
        }

        /// <summary>
        /// An empty queue gives false and a null packet.
        /// </summary>
        public bool Dequeue(out Packet out_pk)
        {
            lock (thisLock)
            {
                if (packets.Count == 0)
                {
                    out_pk = null;
                    return false;
                }

                out_pk = packets.Dequeue();
                count--;
            }

            // Dequeuing a null packet removes it but still returns false.
            return out_pk != null;
        }


        /// <summary>
        /// Returns the head without removing it. The count is checked before locking, and the peek
        /// itself happens under the lock.
        /// </summary>
        public bool TryPeek(out Packet out_pk)
        {
            if (count == 0)
            {
                out_pk = null;
                return false;
            }

            lock (thisLock)
            {
                out_pk = packets.Peek();
            }

            return true;
        }

        public List<Packet> ToList()
        {
            return new List<Packet>();
        }

        public int Count
        {
            get { return count; }
        }
    }
}
