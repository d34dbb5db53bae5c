/*
 * Abstracts access to the current CultureInfo behind one read-only property, so an implementation
 * can be injected.
 */
using System.Globalization;

namespace DeepL.Utilities.Culture
{
    public interface ICurrentCultureInfo
    {
        CultureInfo CurrentCulture { get; }
    }
}
