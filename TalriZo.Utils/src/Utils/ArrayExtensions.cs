/*
 * Writes an int as four bytes at offset, reversing BitConverter's order: on a little-endian host
 * 0x01020304 lands as 01 02 03 04.
 */
using System;

namespace TalriZo.Utils
{
    public static class ArrayExtensions
    {
        public static void WriteIntAt(this byte[] destination, int offset, int intValue)
        {
            var array = BitConverter.GetBytes(intValue);
            Array.Reverse(array);
            Buffer.BlockCopy(array, 0, destination, offset, array.Length);
        }
    }
}
