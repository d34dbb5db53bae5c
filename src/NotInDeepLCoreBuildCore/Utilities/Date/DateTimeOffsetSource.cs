/*
 * Supplies the current local and UTC DateTimeOffset, read from the system clock on each access.
 */
namespace DeepL.Utilities
{
    using System;

    internal sealed class DateTimeOffsetSource : IDateTimeOffsetSource
    {
        public DateTimeOffset Now => DateTimeOffset.Now;

        public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;
    }
}
