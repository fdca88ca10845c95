using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace TalriZo.Utils.Arrays
{
    /// <summary>
    /// IArrayPool implementation designed to reduce the amount of allocations per work as arrays are pooled for use.
    /// 
    /// For optimal performance and usage make sure to choose a bucket size not larger than Large Object Heap
    /// if using this with reading from sockets.
    ///
    /// Your buckets should also be large enough to store a compound message if you are constraining your reads on each
    /// euler tick when using Asynchronous sockets.
    /// </summary>
    public class ArrayPoolImpl : IArrayPool
    {
        private const int MaxStackLength = 20;
        private readonly Dictionary<int, Bucket> _buckets = new Dictionary<int, Bucket>();
        private readonly int[] _orderedBucketSizes;
        private readonly int[] _reverseOrderedBucketSizes;

        public ArrayPoolImpl(IEnumerable<int> bucketSizes)
        {
            foreach (var bucketSize in bucketSizes)
            {
                _buckets[bucketSize] = new Bucket(bucketSize);
            }

            // Duplicate sizes collapse to one bucket through the dictionary key.
            _orderedBucketSizes = _buckets.Select(t => t.Key).OrderBy(t => t).ToArray();
            _reverseOrderedBucketSizes = _orderedBucketSizes.Reverse().ToArray();
        }

        /// <summary>
        /// Gets an array of a minimum size from the contained buckets. 
        /// </summary>
        /// <param name="minSize"></param>
        /// <returns></returns>
        public byte[] Get(int minSize)
        {
            var bucket = FindBucket(minSize);
            if (bucket == null)
            {
                // Requests larger than every bucket are never pooled.
                return new byte[minSize];
            }

            var pullArray = bucket.Pop();
            if (pullArray != null)
            {
                return pullArray;
            }

            // A miss pre-fills the bucket with five arrays for later calls, but this call still
            // gets a fresh array of exactly minSize, which is shorter than BucketSize.
            for (int i = 0; i < 5; i++)
            {
                bucket.Push(new byte[bucket.BucketSize]);
            }

            return new byte[minSize];
        }

        public void Return(byte[] buffer)
        {
            //get recipient
            if (buffer.Length < _orderedBucketSizes[0])
            {
                return;
            }

            // Picks the largest bucket not bigger than the array, so an array is never handed out
            // as longer than it is; a 1500-byte array with buckets 1024 and 2048 goes to 1024.
            var recipient = FindRecipient(buffer.Length);

            // Arrays beyond MaxStackLength are dropped for the GC, capping each bucket; the check
            // and push are separate, so concurrent returns can pass the cap slightly.
            if (recipient == null || recipient.ArrayCount > MaxStackLength)
            {
                return;
            }

            recipient.Push(buffer);
        }

        public byte[] Replace(byte[] old, int newSize)
        {
            Return(old);
            return Get(newSize);
        }

        private Bucket FindBucket(int minSize)
        {
            foreach (var s in _orderedBucketSizes)
            {
                if (s >= minSize)
                {
                    return _buckets[s];
                }
            }

            return null;
        }

        private Bucket FindRecipient(int arrayLength)
        {
            foreach (var s in _reverseOrderedBucketSizes)
            {
                if (arrayLength >= s)
                {
                    return _buckets[s];
                }
            }

            return null;
        }

        private class Bucket
        {
            private readonly ConcurrentStack<byte[]> _stack = new ConcurrentStack<byte[]>();
            public int BucketSize { get; }
            public int ArrayCount => _stack.Count;

            public Bucket(int bucketSize)
            {
                BucketSize = bucketSize;
            }

            public void Push(byte[] array)
            {
                // Skips an array already in the stack so a double return cannot give it to two
                // callers; the check scans the whole stack.
                if (_stack.Contains(array))
                {
                    return;
                }

                _stack.Push(array);
            }

            public byte[] Pop()
            {
                _stack.TryPop(out var result);
                return result;
            }
        }
    }
}
