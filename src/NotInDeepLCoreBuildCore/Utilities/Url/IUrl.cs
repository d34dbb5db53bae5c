/*
 * Declares a contract that yields a Url with a given query appended.
 */
namespace DeepL.Utilities.Url
{
    public interface IUrl
    {
        #region Methods

        Url AppendQuery(UrlQuery urlQuery);

        #endregion
    }
}
