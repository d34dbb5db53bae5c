/*
 * Describes an HTTP cookie's attributes read-only; Expires is nullable, so a cookie can have no
 * expiry date.
 */
using System;

namespace DeepL.Utilities.Http
{
    public interface ICookie
    {
        string Domain { get; }
        string Name { get; }
        string Path { get; }
        string Value { get; }
        DateTime? Expires { get; }
        bool Secure { get; }
        bool HttpOnly { get; }
        SameSiteMode SameSite { get; }
        bool Discard { get; }
    }
}
