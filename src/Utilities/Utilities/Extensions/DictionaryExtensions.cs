using System.Collections.Generic;

namespace DeepL.Utilities.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Default keeps existing entries; with override, values from 'from' win. Example: into
        /// {a:1}, from {a:2,b:3} gives {a:1,b:3}.
        /// </summary>
        public static void Merge<TKey, TKeySub, TValue, TValueSub>(this IDictionary<TKey, TValue> into, IDictionary<TKeySub, TValueSub> from, bool @override = false)
            where TKeySub : TKey
            where TValueSub : TValue
        {
            // Merging a dictionary into itself changes nothing, so the loop is skipped.
            if (ReferenceEquals(into, from))
            {
                return;
            }

            foreach (var item in from)
            {
                // When override is set, always override existing entries.
                // When we don't want to override existing entries, add only entries whose keys are not in the dictionary
                if (@override || !into.TryGetValue(item.Key, out _))
                {
                    into[item.Key] = item.Value;
                }
            }
        }
    }
}
