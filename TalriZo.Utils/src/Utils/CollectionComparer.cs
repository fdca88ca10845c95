/*
 * Equality comparer for read-only collections that treats two as equal when they hold equal items
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalriZo.Utils
{
    public class CollectionComparer<T> : IEqualityComparer<IReadOnlyCollection<T>>
    {
        public bool Equals(IReadOnlyCollection<T> x, IReadOnlyCollection<T> y)
        {
            if (x is null) throw new ArgumentNullException(nameof(x));
            if (y is null) throw new ArgumentNullException(nameof(y));

            return x.SequenceEqual(y);
        }

        public int GetHashCode(IReadOnlyCollection<T> collection)
        {
            if (collection is null) throw new ArgumentNullException(nameof(collection));
            var accumulate = 0;
            foreach (var item in collection)
            {
                // XOR ignores position, so reordered collections share a hash yet still compare
                // unequal, and {a,a} hashes to 0.
                accumulate ^= item.GetHashCode();
            }

            return accumulate;
        }
    }
}
