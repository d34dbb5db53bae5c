/*
 * Abstracts the current time in DateTime and DateTimeOffset forms, so time can come from an
 * injected source.
 */
using System;

namespace DeepL.Utilities
{
    public interface IDateTimeSource
    {
        DateTime Now { get; }
        DateTime UtcNow { get; }
    }

    public interface IDateTimeOffsetSource
    {
        DateTimeOffset Now { get; }
        DateTimeOffset UtcNow { get; }
    }
}
