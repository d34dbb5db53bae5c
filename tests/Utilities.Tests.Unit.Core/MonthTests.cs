/*
 * Unit test for the Month value type, covering ordering across years, construction from DateTime
 * and DateTimeOffset, equality and formatting.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Globalization;
    using Xunit;

    public class MonthTests
    {
        [Fact]
        public void OrdersAcrossYearsEqualsAndFormats()
        {
            var months = new[] { new Month(2021, 1), new Month(2020, 12), new Month(new DateTime(2020, 2, 29)) };
            // Sorting needs Month to compare by year and then by month, which puts 2020-12 before
            // 2021-01; the day 29 of the DateTime is dropped.
            Array.Sort(months);

            Assert.Equal(new[] { new Month(2020, 2), new Month(2020, 12), new Month(2021, 1) }, months);
            Assert.Equal(new Month(2020, 2).GetHashCode(), new Month(new DateTimeOffset(2020, 2, 1, 0, 0, 0, TimeSpan.Zero)).GetHashCode());
            Assert.False(new Month(2020, 2).Equals(new Month(2021, 2)));
            Assert.Equal("2020-02", new Month(2020, 2).ToString("yyyy-MM", CultureInfo.InvariantCulture));
        }
    }
}
