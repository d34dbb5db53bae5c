/*
 * Extends sequences with enumerator-driven helpers for iteration, emptiness tests, repetition and
 * padded zipping. The iterator-based helpers defer all work until their result is enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DeepL.Utilities.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Calls between only between consecutive items: for [a, b, c] the order is a, between, b,
        /// between, c; an empty sequence calls nothing.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action, Action? between = null)
        {
            using var iterator = enumerable.GetEnumerator();
            if (iterator.MoveNext())
            {
                action(iterator.Current);
                while (iterator.MoveNext())
                {
                    between?.Invoke();
                    action(iterator.Current);
                }
            }
        }

        /// <summary>
        /// Treats null as empty; otherwise it advances only to the first element, so a lazy
        /// sequence produces at most one item here.
        /// </summary>
        public static bool IsNullOrEmpty(this IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return true;
            }

            return !enumerable.GetEnumerator().MoveNext();
        }

        public static bool IsNotNullOrEmpty(this IEnumerable enumerable) => !enumerable.IsNullOrEmpty();

        /// <summary>
        /// Re-yields the items through an iterator, which hides the source's concrete type (a list
        /// can no longer be cast back) and defers enumeration.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Enumerates items afresh on each pass: [1, 2] with a count of 2 yields 1, 2, 1, 2; a
        /// count of zero or less yields nothing.
        /// </summary>
        public static IEnumerable<T> Repeat<T>(this IEnumerable<T> items, int repeatCount)
        {
            for (var i = repeatCount; i > 0; --i)
            {
                foreach (var item in items)
                {
                    yield return item;
                }
            }
        }

        public static T[] ToSingletonArray<T>(this T item)
        {
            return new[] { item };
        }

        /// <summary>
        /// Pairs items by position into named (Left, Right) tuples, padding the shorter side with
        /// defaults.
        /// </summary>
        public static IEnumerable<(TLeft Left, TRight Right)> ZipWithDefault<TLeft, TRight>(
            this IEnumerable<TLeft?> left,
            IEnumerable<TRight?> right)
        {
            return left.ZipWithDefault(right, (l, r) => (l, r));
        }

        public static IEnumerable<TResult> ZipWithDefault<TLeft, TRight, TResult>(
            this IEnumerable<TLeft?> left,
            IEnumerable<TRight?> right,
            Func<TLeft?, TRight?, TResult> resultSelector)
        {
            using var leftIter = left.GetEnumerator();
            using var rightIter = right.GetEnumerator();
            while (true)
            {
                // Both enumerators advance on every pass, even after one is exhausted; that side
                // keeps reporting false and is filled with default.
                var hasLeft = leftIter.MoveNext();
                var hasRight = rightIter.MoveNext();
                // Stops only when both sides are exhausted, so [1, 2, 3] zipped with [x] yields
                // (1, x), (2, default), (3, default).
                if (!hasLeft && !hasRight)
                {
                    yield break;
                }
                var leftItem = hasLeft ? leftIter.Current : default;
                var rightItem = hasRight ? rightIter.Current : default;
                yield return resultSelector(leftItem, rightItem);
            }
        }
    }
}
