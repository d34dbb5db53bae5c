/*
 * Returns the current local and UTC DateTime from the system clock on each read.
 */
namespace DeepL.Utilities
{
    using System;

    internal sealed class DateTimeSource : IDateTimeSource
    {
        public DateTime Now => DateTime.Now;

        public DateTime UtcNow => DateTime.UtcNow;
    }
}
