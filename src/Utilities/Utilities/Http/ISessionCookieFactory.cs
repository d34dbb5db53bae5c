/*
 * Creates session cookies, with a separate SSO variant, and exposes the cookie name and
 * UriForFetch.
 */
using System;

namespace DeepL.Utilities.Http
{
    public interface ISessionCookieFactory
    {
        public string SessionCookieName { get; }
        public Uri UriForFetch { get; }

        public ICookie CreateSessionCookie();
        public ICookie CreateSessionCookieForSso();
    }
}
