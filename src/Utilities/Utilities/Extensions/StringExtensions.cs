/*
 * Provides string and path helpers, chiefly truncation to a maximum length with an optional marker
 * at either end and two-letter initials. Truncation keeps the result within maxLength characters
 * even when the marker alone is longer than that.
 */
using System;
using System.IO;
using System.Linq;

namespace DeepL.Utilities.Extensions
{
    public static class StringExtensions
    {
#pragma warning disable CA1027 // Enum values are limited, missing values are considered errors
        public enum LimitLengthLocation
        {
            AtFront,
            AtBack
        }
#pragma warning restore CA1027 // Enum values are limited, missing values are considered errors

        /// <summary>
        /// maxLength must not be negative; zero returns an empty string before str is read at all.
        /// </summary>
        public static string LimitLength(this string str, int maxLength = 40, LimitLengthLocation location = LimitLengthLocation.AtBack, string? replacement = null)
        {
            if (maxLength == 0)
            {
                return string.Empty;
            }
            if (maxLength < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxLength));
            }
            if (str.Length > maxLength)
            {
                // Room left for original text beside the marker: maxLength 10 with "..." keeps 7
                // characters; a marker longer than maxLength leaves 0.
                var keepLength = Math.Max(0, maxLength - (replacement?.Length ?? 0));
                switch (location)
                {
                    case LimitLengthLocation.AtBack:
                    // Any unlisted enum value falls through to truncation at the back.
                    default:
                        // The outer Substring cuts an overlong marker: "abcdefghijkl" with max 10
                        // and "..." gives "abcdefg...".
                        return (str.Substring(0, keepLength) + replacement).Substring(0, maxLength);
                    case LimitLengthLocation.AtFront:
                        // Keeps the tail instead: the same input gives "...fghijkl".
                        return (replacement + str.Substring(str.Length - keepLength, keepLength)).Substring(0, maxLength);
                }
            }
            return str;
        }

        public static string GetInitials(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return String.Empty;
            }
            // Splits on spaces only, so "hello big world" gives "HB" while tabs or hyphens do not
            // start a new word; char.ToUpper uses the current culture.
            char[] initialsArray = str.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                     .Where(part => part.Length >= 1)
                     .Select(part => char.ToUpper(part[0]))
                     .Take(2)
                     .ToArray();
            return new string(initialsArray);
        }

        public static string? GetDirectory(this string filePath) => Path.GetDirectoryName(filePath);

        public static string GetFileName(this string filePath) => Path.GetFileName(filePath);

        public static void CreateOrClearDirectory(this string directoryName)
        {
            if (Directory.Exists(directoryName))
            {
                // Deletes recursively with all contents before recreating, so the directory ends
                // up existing and empty.
                Directory.Delete(directoryName, true);
            }
            Directory.CreateDirectory(directoryName);
        }

        public static string Join<T>(this System.Collections.Generic.IEnumerable<T> items, string separator)
        {
            return string.Join(separator, items);
        }
    }
}
