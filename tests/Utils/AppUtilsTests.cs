/*
 * Pins the version comparison in AppUtils. Versions have exactly three dot-separated numeric
 * parts, compared as numbers from the left, and IsSemVerInferiorTo is always the negation of
 * IsSemVerSuperiorOrEqualTo.
 */
using System;
using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class AppUtilsTests
    {
        [Theory]
        [InlineData("1.10.0", "1.9.5", true)]
        [InlineData("2.0.0", "1.99.99", true)]
        [InlineData("1.2.3", "1.2.3", true)]
        [InlineData("1.2.3", "1.2.10", false)]
        [InlineData("0.9.9", "1.0.0", false)]
        public void ComparesVersionPartsAsNumbers(string version, string other, bool superiorOrEqual)
        {
            // "1.10.0" is at least "1.9.5" because 10 > 9 as numbers, even though as text "1.1"
            // would sort before "1.9"; likewise "1.2.3" is below "1.2.10".
            Assert.Equal(superiorOrEqual, AppUtils.IsSemVerSuperiorOrEqualTo(version, other));
            Assert.Equal(!superiorOrEqual, AppUtils.IsSemVerInferiorTo(version, other));
        }

        [Theory]
        [InlineData("1.2", "1.2.3")]
        [InlineData("1.2.3", "1.2.3.4")]
        public void RefusesVersionsWithoutThreeParts(string version, string other)
        {
            // Two or four parts throw ArgumentOutOfRangeException, whichever side the malformed
            // version is on.
            Assert.Throws<ArgumentOutOfRangeException>(() => AppUtils.IsSemVerSuperiorOrEqualTo(version, other));
        }

        [Theory]
        [InlineData(" ", "1.2.3")]
        [InlineData("1.2.3", null)]
        public void RefusesBlankVersions(string version, string other)
        {
            // A whitespace-only or null operand on either side throws ArgumentException.
            Assert.Throws<ArgumentException>(() => AppUtils.IsSemVerSuperiorOrEqualTo(version, other));
        }

        [Fact]
        public void RefusesPreReleaseSuffixes()
        {
            // A suffix like -beta makes the last part non-numeric, so parsing fails with
            // FormatException instead of the suffix being ignored.
            Assert.Throws<FormatException>(() => AppUtils.IsSemVerSuperiorOrEqualTo("1.0.0-beta", "1.0.0"));
        }
    }
}
