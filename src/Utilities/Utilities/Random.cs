/*
 * Abstracts random double generation so callers can use an injected source.
 */
namespace DeepL.Utilities
{
    public interface IRandomSource
    {
        double NextDouble();
    }
}
