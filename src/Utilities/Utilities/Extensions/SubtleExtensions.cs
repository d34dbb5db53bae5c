/*
 * Adds an item to a list only if Contains finds no equal one and returns whether it was added;
 * each call scans the list.
 */
using System.Collections.Generic;

namespace DeepL.Utilities.Extensions
{
    public static class SubtleExtensions
    {
        public static bool AddDistinct<T>(this IList<T> items, T item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
                return true;
            }
            return false;
        }
    }
}
