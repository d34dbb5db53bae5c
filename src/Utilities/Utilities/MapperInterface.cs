/*
 * Converts a value of one type into another; variance lets mappers substitute broadly.
 */
namespace DeepL.Utilities
{
    public interface IMapper<in TFrom, out TTo>
    {
        TTo Map(TFrom value);
    }
}
