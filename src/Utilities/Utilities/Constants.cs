/*
 * Holds two brand-name strings as compile-time constants, so callers share one spelling instead of
 * repeating literals.
 */
namespace DeepL.Utilities
{
    public static class Constants
    {
#pragma warning disable CA1707 // Identifiers should not contain underscores
        public const string DeepL = "DeepL";
        public const string DeepLSe = "DeepL SE";
#pragma warning restore CA1707 // Identifiers should not contain underscores
    }
}
