/*
 * Gives a string comparer its own type so it can be resolved from the container.
 */
using System.Collections.Generic;

namespace DeepL.Utilities
{
    public interface IAlphaNumericComparer : IComparer<string>
    {
    }
}
