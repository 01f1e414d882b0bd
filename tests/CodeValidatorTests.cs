/*
 * Checks that 120 is a lite code with the data link types Exchange and SharePoint, that 121 maps
 * to SpeedyScan, and that 122 is not a lite code and has no list (null).
 */
using CodeValidator;
using Xunit;

namespace Backend.Tests
{
    public class CodeValidatorTests
    {
        [Fact]
        public void LiteCodesAndTheirDataLinkTypes()
        {
            Assert.True(LiteFunctions.isLiteCode(120));
            Assert.False(LiteFunctions.isLiteCode(122));
            Assert.Equal(new[] { "Exchange", "SharePoint" }, LiteFunctions.returnDataLinkTypes(120));
            Assert.Equal(new[] { "SpeedyScan" }, LiteFunctions.returnDataLinkTypes(121));
            Assert.Null(LiteFunctions.returnDataLinkTypes(122));
        }
    }
}
