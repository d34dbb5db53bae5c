/*
 * Represents one month of one year with value semantics: equality, hashing and ordering all use
 * Year and Value, the month number. Ordering compares the year first and the month only when the
 * years match. Formatting builds the first day of the month and passes the format on to DateTime.
 */
namespace DeepL.Utilities
{
    using System;

    /// <summary>
    ///     Is a combination of month and year.
    /// </summary>
    public sealed class Month : IComparable<Month>, IEquatable<Month>, IFormattable
    {
        public Month(DateTime date)
        {
            Year = date.Year;
            Value = date.Month;
        }

        public Month(DateTimeOffset date)
        {
            Year = date.Year;
            Value = date.Month;
        }

        public Month(int year, int month)
        {
            Year = year;
            Value = month;
        }

        #region Properties

        public int Value { get; }

        public int Year { get; }

        #endregion

        #region IComparable<Month> Members

        /// <summary>
        /// The year decides first: 2023-12 sorts before 2024-01 because 2023 &lt; 2024, even though
        /// 12 &gt; 1.
        /// </summary>
        public int CompareTo(Month other)
        {
            var yearComparison = Year.CompareTo(other.Year);

            return yearComparison == 0 ? Value.CompareTo(other.Value) : yearComparison;
        }

        #endregion

        #region IEquatable<Month> Members

        public bool Equals(Month other)
        {
            return ReferenceEquals(this, other) ||
                other != null && Year == other.Year && Value == other.Value;
        }

        #endregion

        public override bool Equals(object obj)
        {
            return obj is Month month && Equals(month);
        }

        public override int GetHashCode()
        {
            // Equal months always give equal hashes, since the hash uses only the two fields that
            // Equals compares.
            return Value.GetHashCode() ^ Year.GetHashCode();
        }

        #region IFormattable Members

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The constructors do no range checks, so the DateTime constructor here throws
            // ArgumentOutOfRangeException if Value is not 1 to 12 or Year is out of range.
            var date = new DateTime(Year, Value, 1);

            return date.ToString(format, formatProvider);
        }

        #endregion
    }
}
