using System.Collections.Generic;

namespace SelleRia.Client
{
    /// <summary>
    /// A list filled from any thread and emptied in one go by its reader.
    /// </summary>
    public class LockObjects<T>
    {
        List<T> items = new List<T>();

        public void Add(T item)
        {
            lock (items)
                items.Add(item);
        }

        /// <summary>
        /// Moves every item, in the order added, into outItems.
        /// </summary>
        public void Pops(Queue<T> outItems)
        {
            lock (items)
            {
                foreach (var item in items)
                    outItems.Enqueue(item);
                items.Clear();
            }
        }
    }
}
