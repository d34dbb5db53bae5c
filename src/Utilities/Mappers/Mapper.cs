namespace DeepL.Utilities
{
    /// <summary>
    ///     Base implementation for a one-way mapper.
    /// </summary>
    /// <typeparam name="TFrom">
    ///     The source type to map.
    /// </typeparam>
    /// <typeparam name="TTo">
    ///     The return type after mapping.
    /// </typeparam>
    public abstract class Mapper<TFrom, TTo> : IMapper<TFrom, TTo>
    {
        #region IMapper<TFrom,TTo> Members

        /// <summary>
        /// One-way only: converts a TFrom to a TTo, with no reverse mapping.
        /// </summary>
        public abstract TTo Map(TFrom value);

        #endregion
    }
}
