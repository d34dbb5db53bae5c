/*
 * Tests pin down how Url joins a base address, query parameters and sub-paths into
 * FullPathWithQuery, and when Authentication counts as valid. Each Url test chains calls on the
 * previous result, then checks the final string.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using Url;
    using Xunit;

    public class UrlTests
    {
        /// <summary>
        /// Holds a single parameter, so tests can pass one name-value pair per AppendQuery call.
        /// </summary>
        private sealed class Query : UrlQuery
        {
            public Query(string name, string value)
            {
                AddParameter(name, value);
            }
        }

        [Fact]
        public void BuildsUrlFromQueriesAndSubPaths()
        {
            var url = new Url("https://www.deepl.com/api/")
                .AppendQuery(new Query("lang", "de en"))
                .AppendQuery(new Query("q", "a&b"))
                .AppendSubPath("/v2/translate", "top");

            Assert.Equal("www.deepl.com", url.Host);
            // The space becomes +, the ampersand becomes %26, the sub-path joins /api/ without a
            // doubled slash, and "top" becomes the fragment.
            Assert.Equal("https://www.deepl.com/api/v2/translate?lang=de+en&q=a%26b#top", url.FullPathWithQuery);
        }

        [Fact]
        public void LaterQueryOverridesSameName()
        {
            var url = new Url("https://deepl.com/").AppendQuery(new Query("a", "1")).AppendQuery(new Query("a", "2"));

            Assert.Equal("https://deepl.com/?a=2", url.FullPathWithQuery);
        }

        [Fact]
        public void AppendSubPathAndQueryKeepsQueriesOfBoth()
        {
            var url = new Url("https://deepl.com/app/", true)
                .AppendQuery(new Query("a", "1"))
                .AppendSubPathAndQuery("login?next=home&b=2&debug&q=a b&t=x%3D=");

            // The base query comes first, the valueless debug gets an empty value, and the escaped
            // %3D plus the literal = both come out as lowercase %3d.
            Assert.Equal("https://deepl.com/app/login?a=1&next=home&b=2&debug=&q=a+b&t=x%3d%3d", url.FullPathWithQuery);
            Assert.True(url.IsCertificateFromStoreRequired);
        }

        [Fact]
        public void AppendSubPathAndQueryRefusesUnusablePath()
        {
            Assert.Throws<Exception>(() => new Url("https://deepl.com/").AppendSubPathAndQuery("http://"));
        }

        [Fact]
        public void AuthenticationIsValidOnlyWithSchemeAndParameter()
        {
            Assert.True(new Authentication("Bearer", "token").IsValid);
            Assert.False(new Authentication("Bearer", "").IsValid);
            Assert.False(Authentication.None.IsValid);
        }
    }
}
