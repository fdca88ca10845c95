namespace TalriZo.Utils.Arrays
{
    /// <summary>
    /// Process-wide pool for code that is not handed an IArrayPool. The largest bucket stays under
    /// the Large Object Heap threshold of 85,000 bytes; larger requests are allocated and not pooled.
    /// </summary>
    public static class ArrayPool
    {
        private static readonly IArrayPool Pool =
            new ArrayPoolImpl(new[] {1024, 2048, 4096, 8192, 16384, 32768, 65536});

        public static byte[] Get(int minSize) => Pool.Get(minSize);

        public static void Return(byte[] buffer) => Pool.Return(buffer);
    }
}
