/*
 * Exercises ArrayPoolImpl, constructed with the sizes 2048, 1024 and 1024. The tests cover how Get
 * picks an array, where Return files one, the guard against duplicates and the cap per bucket.
 * NoOpArrayPool is checked too: it never reuses. The field initializer gives each test a new pool.
 */
using System.Linq;
using TalriZo.Utils.Arrays;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class ArrayPoolTests
    {
        private readonly ArrayPoolImpl _pool = new ArrayPoolImpl(new[] {2048, 1024, 1024});

        [Fact]
        public void HandsAReturnedArrayOutAgain()
        {
            var array = _pool.Get(2048);
            _pool.Return(array);

            // Asked for 2000, Replace hands back the pooled 2048 array rather than the 1024 array
            // passed in.
            Assert.Same(array, _pool.Replace(new byte[1024], 2000));
        }

        [Fact]
        public void GetTakesTheSmallestBucketThatFits()
        {
            // A miss gives an array of exactly the asked size and fills the bucket for later calls.
            Assert.Equal(1000, _pool.Get(1000).Length);
            // After the first miss, 1000 is served from the 1024 bucket. A request for 1025 does
            // not fit that bucket, so it first gets an exact 1025 array and then the 2048 one.
            Assert.Equal(1024, _pool.Get(1000).Length);
            Assert.Equal(1025, _pool.Get(1025).Length);
            Assert.Equal(2048, _pool.Get(1025).Length);
            // 4096 exceeds every bucket, so the result is a new array of exactly that length.
            Assert.Equal(4096, _pool.Get(4096).Length);
        }

        [Theory]
        [InlineData(1500, 1000, true)]
        [InlineData(1500, 1025, false)]
        [InlineData(5000, 2000, true)]
        [InlineData(1000, 10, false)]
        public void ReturnGoesToTheLargestBucketNotBiggerThanTheArray(int length, int request, bool handedOut)
        {
            var array = new byte[length];
            _pool.Return(array);

            // A 1500 array is filed under 1024, so it serves 1000 but not 1025. A 5000 array under
            // 2048 serves 2000. A 1000 array is smaller than every bucket and is not handed out.
            Assert.Equal(handedOut, _pool.Get(request) == array);
        }

        [Fact]
        public void ReturningTwiceKeepsTheArrayOnce()
        {
            var array = new byte[1024];
            _pool.Return(array);
            _pool.Return(array);

            Assert.Same(array, _pool.Get(1024));
            // The second Get receives a different array, so the double Return kept only one
            // reference.
            Assert.NotSame(array, _pool.Get(1024));
        }

        [Fact]
        public void BucketKeepsAtMost21Arrays()
        {
            var returned = Enumerable.Range(0, 25).Select(_ => new byte[1024]).ToList();
            returned.ForEach(_pool.Return);

            // Of 25 returned arrays only 21 come back out of the 1024 bucket; the rest are not
            // kept.
            Assert.Equal(21, Enumerable.Range(0, 25).Count(_ => returned.Contains(_pool.Get(1024))));
        }

        [Fact]
        public void NoOpPoolAlwaysAllocates()
        {
            var pool = new NoOpArrayPool();
            var array = pool.Get(16);

            // Replace always allocates a new array of the requested length, even when the array
            // passed in already fits.
            Assert.NotSame(array, pool.Replace(array, 16));
            Assert.Equal(8, pool.Replace(array, 8).Length);
        }
    }
}
