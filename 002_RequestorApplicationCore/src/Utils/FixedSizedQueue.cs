/*
 * Keeps only the newest Size items by enqueueing first and then discarding from the front, under a
 * lock, until Count is no more than Size.
 */
using System.Collections.Concurrent;

namespace Requestor.Application.Core.Utils
{
    public class FixedSizedQueue<T>: ConcurrentQueue<T>
    {
        public int Size { get; private set; }
        private readonly object syncObject = new object();

        public FixedSizedQueue(int size)
        {
            Size = size;
        }

        /// <summary>
        /// Because new hides the base method, trimming happens only through a FixedSizedQueue
        /// reference. With Size 3, a fourth Enqueue drops the oldest item.
        /// </summary>
        public new void Enqueue(T obj)
        {
            base.Enqueue(obj);
            lock (syncObject)
            {
                while (Count > Size)
                {
                   TryDequeue(out _);
                }
            }
        }
    }
}
