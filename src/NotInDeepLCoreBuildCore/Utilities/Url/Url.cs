namespace DeepL.Utilities.Url
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using Extensions;
    using JetBrains.Annotations;
    using System.Web;

    /// <summary>
    /// Immutable URL. Query parameters are kept as objects and rendered once into
    /// FullPathWithQuery.
    /// </summary>
    [ImmutableObject(true)]
    [DataObject]
    [DebuggerDisplay("{FullPathWithQuery}")]
    public sealed class Url : IUrl
    {
        #region Fields

        private readonly Uri baseUri;
        private readonly IReadOnlyCollection<UrlQuery> queries;

        #endregion

        #region Construction and destruction

        public Url(string root) : this(root, Enumerable.Empty<UrlQuery>(), false)
        {
        }

        public Url(string root, bool isCertificateFromStoreRequired)
            : this(root, Enumerable.Empty<UrlQuery>(), isCertificateFromStoreRequired)
        {
        }

        private Url(string root, IEnumerable<UrlQuery> urlQueries, bool isCertificateFromStoreRequired)
        {
            IsCertificateFromStoreRequired = isCertificateFromStoreRequired;
            // new Uri throws UriFormatException for relative or malformed input.
            baseUri = new Uri(root);
            // Copied, so later changes to the passed sequence do not reach this instance.
            queries = new ReadOnlyCollection<UrlQuery>(urlQueries.ToArray());
            FullPathWithQuery = CreateFullPath();
        }

        #endregion

        #region Properties

        [NotNull]
        public string FullPathWithQuery { get; }

        public bool IsCertificateFromStoreRequired { get; }

        public string Host => baseUri.Host;

        #endregion

        #region IUrl Members

        /// <summary>
        /// Returns a new instance. This one is left unchanged.
        /// </summary>
        public Url AppendQuery(UrlQuery urlQuery)
        {
            return new Url(
                baseUri.AbsoluteUri,
                queries.Concat(new[] { urlQuery }),
                IsCertificateFromStoreRequired);
        }

        #endregion

        private string CreateFullPath()
        {
            var finalQuery = HttpUtility.ParseQueryString(string.Empty);
            foreach (var query in queries)
            {
                foreach (var keyValuePair in query.Queries)
                {
                    // Later queries overwrite earlier ones with the same key, so the last value
                    // wins.
                    finalQuery[keyValuePair.Key] = keyValuePair.Value;
                }
            }

            // Setting Query replaces any query that was part of root. The collection's ToString
            // URL-encodes keys and values.
            var builder = new UriBuilder(baseUri) {Query = finalQuery.ToString()};
            return builder.Uri.AbsoluteUri;
        }

        //Necessary since
        //- URI modularity allows to extend scheme, host, port, username/password, path, parameter, query, and fragment; but not relative path
        //- a URI does not account for base paths
        //- path/query/fragment string format isn't checked for URI parsing rules or WebUtility.UrlEncode/UrlDecode
        //- it's recommended to use WebUtility.UrlEncode on query values
        //- there's no dependable URI escape method on NT based systems (http://stackoverflow.com/a/13338295/1664216)
        //- the need for Url.LocalPath and url.AbsolutePath to return different results is implementation specific with no gain
        public Url AppendSubPath(string path, string fragment = null)
        {
            // Segments keep their slashes, so "/api/v1/" gives "/", "api/", "v1/".
            var segments = new List<string>(baseUri.Segments);
            if (segments.LastOrDefault()?.EndsWith("/") ?? false)
            {
                // Avoids a double slash: "/api/" plus "/x" gives "/api/x". With no trailing slash,
                // "/api" plus "x" gives "/apix".
                path = path.TrimStart('/');
            }
            segments.Add(path);
            var builder = new UriBuilder(baseUri) { Path = string.Concat(segments)};
            // A blank fragment is ignored.
            if (!string.IsNullOrWhiteSpace(fragment))
            {
                builder.Fragment = fragment;
            }
            return new Url(builder.Uri.AbsoluteUri, queries, IsCertificateFromStoreRequired);
        }

        /// <summary>
        /// Not able to consider the provided query string for full path creation, but intended for navigation, aka.
        /// new browser sites
        /// </summary>
        /// <param name="relativePathAndQuery">the required sub path and query string</param>
        /// <exception cref="Exception">thrown if provided url is not valid</exception>
        public Url AppendSubPathAndQuery(string relativePathAndQuery)
        {
            Uri subUri;
            if (Uri.TryCreate(baseUri, relativePathAndQuery, out subUri))
            {
                // Split on the first "=" only, so "a=b=c" gives key "a", value "b=c". A part
                // without "=" gets a null value.
                var subQueries = !string.IsNullOrEmpty(subUri.Query)
                    ? subUri.Query.TrimStart('?').Split('&')
                            .Select(queryParameter => queryParameter.Split(new[] { '=' }, 2))
                            .Select(queryParameterParts => new BrowserUrlQuery(
                                HttpUtility.UrlDecode(queryParameterParts[0]),
                                HttpUtility.UrlDecode(queryParameterParts.ElementAtOrDefault(1))))
                            .ToList<UrlQuery>()
                    : Enumerable.Empty<UrlQuery>();
                // Base queries come first, so a sub-URL parameter with the same key wins when
                // rendered.
                var finalQueries = queries.Concat(subQueries);
                return new Url(subUri.AbsoluteUri, finalQueries, IsCertificateFromStoreRequired);
            }
            throw new Exception($@"Could not convert '{relativePathAndQuery}' with base url '{baseUri}' to a proper url");
        }

        /// <summary>
        /// Holds exactly one parameter, so repeated keys in a sub-URL do not collide.
        /// </summary>
        private class BrowserUrlQuery : UrlQuery
        {
            public BrowserUrlQuery(string key, string value)
            {
                base.AddParameter(key,value);
            }
        }
    }
}
