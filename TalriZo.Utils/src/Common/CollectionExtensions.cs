/*
 * Extension helpers that bulk-add, bulk-remove and replace the contents of any ICollection, test
 * read-only collections for emptiness, pair items with their positions, append one item lazily and
 * compute medians. Set reuses AddRange after Clear, and both Median overloads call IsEmpty to
 * reject empty input before sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalriZo.Common
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Enumerates items once and adds each in order; whether duplicates are kept depends on the
        /// target, e.g. a HashSet skips them.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> self, IEnumerable<T> items)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            if (items is null) throw new ArgumentNullException(nameof(items));

            foreach (var item in items)
            {
                self.Add(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> self, params T[] items)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            foreach (var item in items)
            {
                self.Add(item);
            }
        }

        /// <summary>
        /// Calls Remove once per item, so a list holding a value twice loses only one copy per
        /// occurrence in items, and absent values are skipped.
        /// </summary>
        public static void RemoveRange<T>(this ICollection<T> self, IEnumerable<T> items)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            if (items is null) throw new ArgumentNullException(nameof(items));

            foreach (var item in items)
            {
                self.Remove(item);
            }
        }

        public static void RemoveRange<T>(this ICollection<T> self, params T[] items)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            foreach (var item in items)
            {
                self.Remove(item);
            }
        }

        /// <summary>
        /// Clears before enumerating newItems, so newItems must not be a lazy query over self, or
        /// it would yield nothing.
        /// </summary>
        public static void Set<T>(this ICollection<T> self, IEnumerable<T> newItems)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            if (newItems is null) throw new ArgumentNullException(nameof(newItems));

            self.Clear();
            AddRange(self, newItems);
        }

        public static void Set<T>(this ICollection<T> self, params T[] newItems)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            self.Clear();
            AddRange(self, newItems);
        }

        public static bool IsNotEmpty<T>(this IReadOnlyCollection<T> self) =>
            self == null ? throw new ArgumentNullException(nameof(self)) : !self.IsEmpty();

        public static bool IsEmpty<T>(this IReadOnlyCollection<T> self)=>
            self == null ? throw new ArgumentNullException(nameof(self)) : self.Count == 0;

        /// <summary>
        /// Pairs each value with its zero-based position, value as Key: ["a","b"] yields
        /// (a,0),(b,1).
        /// </summary>
        public static IEnumerable<KeyValuePair<T, int>> SelectIndex<T>(this IEnumerable<T> source) =>
            source is null ? throw new ArgumentNullException(nameof(source)) : source.Select((value, index) => new KeyValuePair<T, int>(value, index));

        /// <summary>
        /// As an iterator, the null check and enumeration only run when the result is enumerated,
        /// not at the call.
        /// </summary>
        public static IEnumerable<T> ConcatOne<T>(this IEnumerable<T> self, T one)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            foreach (var i in self)
            {
                yield return i;
            }

            yield return one;
        }

        public static double Median(this IReadOnlyCollection<long> self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            if (self.IsEmpty()) throw new InvalidOperationException("Need values to calculate the median.");

            // Sorts a copy, leaving self untouched. An even count averages the two middle values:
            // {4,1,3,2} sorts to 1,2,3,4, firstIndex is 1, and (2+3)/2 = 2.5.
            var data = self.OrderBy(t => t).ToArray();

            if (data.Length % 2 == 0)
            {
                var firstIndex = data.Length / 2 - 1;
                var left = data[firstIndex];
                var right = data[firstIndex + 1];

                return unchecked((left + right) / 2d);
            }

            // An odd count takes the middle element: five values give floor(5/2) = 2, the third
            // item.
            var index = (int)Math.Floor(data.Length / 2d);
            return data[index];
        }

        /// <summary>
        /// Same algorithm as the long overload, for int values; {7,1,5} sorts to 1,5,7 and returns
        /// 5.
        /// </summary>
        public static double Median(this IReadOnlyCollection<int> self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            if (self.IsEmpty()) throw new InvalidOperationException("Need values to calculate the median.");

            var data = self.OrderBy(t => t).ToArray();

            if (data.Length % 2 == 0)
            {
                var firstIndex = data.Length / 2 - 1;
                var left = data[firstIndex];
                var right = data[firstIndex + 1];

                return (left + right) / 2d;
            }

            var index = (int)Math.Floor(data.Length / 2d);
            return data[index];
        }
    }
}
