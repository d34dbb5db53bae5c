/*
 * Adds a Not() extension that returns the negation of a bool, for use in method chains.
 */
namespace DeepL.Utilities.Extensions
{
    using JetBrains.Annotations;

    public static class BooleanExtensions
    {
        #region public members

        [Pure, NotNull]
        public static bool Not(this bool value)
        {
            return !value;
        }
        #endregion
    }
}
