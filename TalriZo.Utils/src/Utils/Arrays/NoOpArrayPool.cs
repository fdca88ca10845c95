/*
 * Implements IArrayPool without any pooling: Get always allocates a new array of exactly minSize,
 * and Return keeps nothing.
 */
namespace TalriZo.Utils.Arrays
{
    public class NoOpArrayPool: IArrayPool
    {
        public byte[] Get(int minSize)
        {
            return new byte[minSize];
        }

        public void Return(byte[] buffer)
        {
        }

        public byte[] Replace(byte[] old, int newSize)
        {
            Return(old);
            return Get(newSize);
        }
    }
}
