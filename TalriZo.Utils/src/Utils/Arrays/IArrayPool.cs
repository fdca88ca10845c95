namespace TalriZo.Utils.Arrays
{
    /// <summary>
    /// Interface for an object responsible for pooling byte arrays into memory to be used
    /// for sockets or otherwise when you wish to minimize the number of GC allocations.
    /// </summary>
    public interface IArrayPool
    {
        /// <summary>
        /// Gets an array from the pool with the specified minimum length.
        ///
        /// May return a new array after allocating.
        /// </summary>
        /// <param name="minSize">The minimum length of the returned array</param>
        /// <returns>The newly allocated or pulled array</returns>
        byte[] Get(int minSize);

        /// <summary>
        /// Returns the given array to the pool.
        ///
        /// This should not have any associated data stored with it after being returned.
        /// </summary>
        /// <param name="buffer">The buffer</param>
        void Return(byte[] buffer);

        /// <summary>
        /// Returns an old array while allocating a new array with a new size.
        /// 
        /// This should not have any associated data stored with it after being returned.
        /// </summary>
        /// <param name="old">The old buffer</param>
        /// <param name="newSize">The size of the newly allocated array</param>
        /// <returns>The new array</returns>
        byte[] Replace(byte[] old, int newSize);
    }
}
