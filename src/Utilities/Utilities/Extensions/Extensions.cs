/*
 * Pairs a collection item with whether it was added (New) or removed (Old).
 */
namespace DeepL.Utilities.Extensions
{
    public enum ChangeType
    {
        New,
        Old
    }

    public struct ItemStatus<T>
    {
        public T Item;
        public ChangeType Change;
    }
}
