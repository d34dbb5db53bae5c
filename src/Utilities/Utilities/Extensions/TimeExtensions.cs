/*
 * Converts numbers to TimeSpan, e.g. 1500.Milliseconds() or 2.Seconds(); the int and long
 * overloads widen to double and reuse the double version, which also accepts fractions like
 * 0.5.Seconds().
 */
using System;

namespace DeepL.Utilities.Extensions
{
    public static class TimeExtensions
    {
        public static TimeSpan Milliseconds(this double milliseconds) => TimeSpan.FromMilliseconds(milliseconds);
        public static TimeSpan Milliseconds(this int milliseconds) => ((double)milliseconds).Milliseconds();
        public static TimeSpan Milliseconds(this long milliseconds) => ((double)milliseconds).Milliseconds();

        public static TimeSpan Seconds(this double seconds) => TimeSpan.FromSeconds(seconds);
        public static TimeSpan Seconds(this int seconds) => ((double)seconds).Seconds();
        public static TimeSpan Seconds(this long seconds) => ((double)seconds).Seconds();
    }
}
