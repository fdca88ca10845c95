using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class AppUtilsTests
    {
        [Fact]
        public void ComparesVersionPartsAsNumbers()
        {
            Assert.True(AppUtils.IsSemVerSuperiorOrEqualTo("1.10.0", "1.9.5"));
        }
    }
}
