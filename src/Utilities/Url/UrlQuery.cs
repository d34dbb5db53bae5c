/*
 * Base for sets of query parameters: subclasses add name and value pairs, and Queries exposes them
 * for building a URL.
 */
namespace DeepL.Utilities.Url
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Extensions;
    using JetBrains.Annotations;

    [ImmutableObject(false)]
    public abstract class UrlQuery
    {
        #region Fields

        private readonly Dictionary<string, string> queryParameters;

        #endregion

        #region Construction and destruction

        protected UrlQuery()
        {
            queryParameters = new Dictionary<string, string>();
        }

        #endregion

        #region Methods

        [PublicAPI]
        protected void AddParameter(string name, string value)
        {
            // Dictionary.Add throws on a duplicate name, so each name appears at most once in one
            // query.
            queryParameters.Add(name, value);
        }

        #endregion

        #region Properties

        public IEnumerable<KeyValuePair<string, string>> Queries => queryParameters.ToEnumerable();

        #endregion
    }
}
