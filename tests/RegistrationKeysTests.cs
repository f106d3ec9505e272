using Xunit;

namespace UScanWebSpider.Tests
{
    public class RegistrationKeysTests
    {
        [Fact]
        public void GivesTheWordOfTheReversedSum()
        {
            RegistrationKeys objKeys = new RegistrationKeys();

            // "AB" + "80" sums to 235, reversed "532".
            Assert.Equal("MAXIMUM", objKeys.GetRegistrationKeys("AB", 80));
            // A sum of 55 has fewer than three digits.
            Assert.Equal("ERROR", objKeys.GetRegistrationKeys("", 7));
            // "tt" + "0" sums to 280 (index 82), "ttd" + "0" to 380 (index 83).
            Assert.Equal("BIND", objKeys.GetRegistrationKeys("tt", 0));
            Assert.Equal("BIOINFORMATICS", objKeys.GetRegistrationKeys("ttd", 0));
            // "zzzzzM" + "0" sums to 735, index 537, which no entry has.
            Assert.Equal("", objKeys.GetRegistrationKeys("zzzzzM", 0));
        }
    }
}
