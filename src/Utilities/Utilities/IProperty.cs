/*
 * Splits a value into read and write sides with variance; IProperty redeclares Value to combine
 * both accessors.
 */
namespace DeepL.Utilities
{
    public interface IReadable<out T>
    {
        T Value { get; }
    }

    public interface IWriteable<in T>
    {
        T Value { set; }
    }

    public interface IProperty<T> : IReadable<T>, IWriteable<T>
    {
        new T Value { get; set; }
    }
}
