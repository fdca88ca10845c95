/*
 * Tests the collection helpers. Median is checked on long and int sequences, and RemoveRange, Set,
 * ConcatOne and SelectIndex on lists. The file also covers the order-sensitive CollectionComparer
 * and WriteIntAt, which writes a 32-bit integer big-endian into a byte array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriZo.Common;
using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class CollectionTests
    {
        [Theory]
        [InlineData(new long[] {4, 1, 3, 2}, 2.5)]
        [InlineData(new long[] {9, 1, 5}, 5)]
        [InlineData(new long[] {-7}, -7)]
        public void MedianOfLongs(long[] values, double median)
        {
            // An even count averages the two middle values after sorting: {4,1,3,2} sorts to
            // 1,2,3,4, giving (2+3)/2 = 2.5. An odd count takes the middle value, 5 for {9,1,5}.
            Assert.Equal(median, values.Median());
        }

        [Theory]
        [InlineData(new[] {10, 3, 1, 4}, 3.5)]
        [InlineData(new[] {5, 1, 3, 2, 4}, 3)]
        public void MedianOfInts(int[] values, double median)
        {
            // {10,3,1,4} sorts to 1,3,4,10, so the median is (3+4)/2 = 3.5.
            Assert.Equal(median, values.Median());
        }

        [Fact]
        public void MedianNeedsValues()
        {
            // An empty sequence throws InvalidOperationException, while a null one throws
            // ArgumentNullException.
            Assert.Throws<InvalidOperationException>(() => new long[0].Median());
            Assert.Throws<InvalidOperationException>(() => new int[0].Median());
            Assert.Throws<ArgumentNullException>(() => ((int[]) null).Median());
        }

        [Fact]
        public void RemoveRangeRemovesOneOccurrencePerValueAndSetReplaces()
        {
            var list = new List<int> {1, 2, 2, 2, 3};
            // Each argument removes one occurrence: the two 2s take two of the three 2s, and 4,
            // not present, removes nothing, leaving 1, 2, 3.
            list.RemoveRange(2, 2, 4);
            Assert.Equal(new[] {1, 2, 3}, list);

            // Set replaces the whole content with the given sequence; the Where makes that
            // sequence a lazy enumerable instead of an array.
            list.Set(new[] {7, 8}.Where(_ => true));
            Assert.Equal(new[] {7, 8, 9}, list.ConcatOne(9));
            // SelectIndex pairs each item, as key, with its position, as value.
            Assert.Equal(new[] {new KeyValuePair<int, int>(7, 0), new KeyValuePair<int, int>(8, 1)}, list.SelectIndex());
        }

        [Fact]
        public void ConcatOneChecksForNullOnlyWhenEnumerated()
        {
            // ConcatOne is lazy, so a null source gets through here and the ArgumentNullException
            // appears only when ToList enumerates it.
            var lazy = ((int[]) null).ConcatOne(1);

            Assert.Throws<ArgumentNullException>(() => lazy.ToList());
        }

        [Fact]
        public void CollectionComparerHonoursOrder()
        {
            var comparer = new CollectionComparer<int>();

            // Equality compares items in order and ignores the collection type, so an array equals
            // a list with the same items, while a reordered or longer sequence differs.
            Assert.True(comparer.Equals(new[] {1, 2}, new List<int> {1, 2}));
            Assert.False(comparer.Equals(new[] {1, 2}, new[] {2, 1}));
            Assert.False(comparer.Equals(new[] {1, 2}, new[] {1, 2, 3}));
            Assert.Equal(comparer.GetHashCode(new[] {1, 2}), comparer.GetHashCode(new List<int> {1, 2}));
            Assert.Throws<ArgumentNullException>(() => comparer.Equals(null, new[] {1}));
        }

        [Theory]
        [InlineData(1, 0, new byte[] {0, 0, 0, 1, 9})]
        [InlineData(0x01020304, 1, new byte[] {9, 1, 2, 3, 4})]
        [InlineData(-2, 1, new byte[] {9, 0xFF, 0xFF, 0xFF, 0xFE})]
        public void WriteIntAtWritesBigEndian(int value, int offset, byte[] expected)
        {
            // Prefilled with 9s so the test can see which bytes WriteIntAt left untouched.
            var destination = Enumerable.Repeat((byte) 9, 5).ToArray();
            destination.WriteIntAt(offset, value);

            // 0x01020304 at offset 1 leaves the first 9 alone and writes 1,2,3,4, most significant
            // byte first; -2 appears as FF FF FF FE in two's complement.
            Assert.Equal(expected, destination);
        }

        [Fact]
        public void WriteIntAtPastTheEndThrows()
        {
            // Offset 2 leaves only three bytes for a four-byte value, so the write throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new byte[5].WriteIntAt(2, 1));
        }
    }
}
