namespace DeepL.Utilities.Tests
{
    using Xunit;

    public class SmokeTests
    {
        [Fact]
        public void Month_Compares() => Assert.True(new Month(2020, 1).CompareTo(new Month(2019, 12)) > 0);
    }
}
