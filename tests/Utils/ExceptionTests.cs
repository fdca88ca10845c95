/*
 * Tests ExceptionComparison, which treats two exceptions as equivalent when their type and message
 * match. Also tests FindUpMostMessage, which walks the InnerException chain and returns the first
 * message that is not blank.
 */
using System;
using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class ExceptionTests
    {
        /// <summary>
        /// Throwing and catching gives the returned exception a stack trace, unlike one created
        /// with new.
        /// </summary>
        private static Exception Thrown(string message)
        {
            try
            {
                throw new InvalidOperationException(message);
            }
            catch (Exception e)
            {
                return e;
            }
        }

        [Fact]
        public void SameTypeAndMessageAreEquivalentWhateverTheStack()
        {
            var thrown = Thrown("Timeout");
            var fresh = new InvalidOperationException("Timeout");

            // One exception has a stack trace and the other has none, yet they are equivalent and
            // hash alike, so the stack plays no part.
            Assert.True(ExceptionComparison.AreEquivalent(thrown, fresh));
            Assert.Equal(ExceptionComparison.GetHashCode(thrown), ExceptionComparison.GetHashCode(fresh));
        }

        [Theory]
        [InlineData(false, "timeout")]
        [InlineData(true, "Timeout")]
        public void OtherTypeOrMessageIsNotEquivalent(bool otherType, string message)
        {
            // "timeout" differs from "Timeout", so messages compare case-sensitively. A
            // TimeoutException with the same message still differs by type.
            Exception other = otherType ? new TimeoutException(message) : new InvalidOperationException(message);

            Assert.False(ExceptionComparison.AreEquivalent(new InvalidOperationException("Timeout"), other));
        }

        [Fact]
        public void FindUpMostMessageSkipsBlankMessages()
        {
            var nested = new Exception(" ", new Exception("", new Exception("Disk full")));

            // Whitespace and empty messages are skipped, so the search goes down two levels to
            // "Disk full". A non-blank outer message wins at once, and a chain with no usable
            // message yields null.
            Assert.Equal("Disk full", nested.FindUpMostMessage());
            Assert.Equal("Outer", new Exception("Outer", nested).FindUpMostMessage());
            Assert.Null(new Exception(" ", new Exception("")).FindUpMostMessage());
            Assert.Throws<ArgumentNullException>(() => ((Exception) null).FindUpMostMessage());
        }
    }
}
