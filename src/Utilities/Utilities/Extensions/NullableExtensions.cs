/*
 * Adds null-checking helpers that run one of two callbacks depending on whether a value is present
 * and return which branch ran.
 */
using System;

namespace DeepL.Utilities.Extensions
{
    public static class NullableExtensions
    {
        /// <summary>
        /// Useful when handling nullable numbers. i.e. 
        /// a = int? x = 5; result = x.Instead(a) => a..
        /// a = int? null; result = x.Instead(a) => null..
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <param name="instead"></param>
        /// <returns></returns>
        public static T? Instead<T>(this T? item, T instead) where T : struct
        {
            // Keeps only whether item has a value: 5 with instead 7 gives 7, null gives null; the
            // original value is discarded.
            return item != null ? new T?(instead) : null;
        }

        public static bool Apply<T>(this T? item, Action<T> then, Action<T?> @else = null) where T : struct
        {
            if (item != null)
            {
                then(item.Value);
                return true;
            }
            @else?.Invoke(item);
            return false;
        }

        /// <summary>
        /// Reference-type overload; its else callback takes no argument because the value is known
        /// to be null there.
        /// </summary>
        public static bool Apply<T>(this T? item, Action<T> then, Action @else = null) where T : class
        {
            if (item != null)
            {
                then(item);
                return true;
            }
            @else?.Invoke();
            return false;
        }

        public static bool ApplyNonEmpty(this string? item, Action<string> then, Action<string?> @else = null)
        {
            if (!string.IsNullOrEmpty(item))
            {
                then(item);
                return true;
            }
            @else?.Invoke(item);
            return false;
        }

        /// <summary>
        /// Runs body for its side effects and returns the same item, so an object can be set up
        /// inside an expression.
        /// </summary>
        public static T With<T>(this T item, Action<T> body)
        {
            body(item);
            return item;
        }
    }
}
