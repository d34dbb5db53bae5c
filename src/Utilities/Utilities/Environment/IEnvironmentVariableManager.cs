/*
 * Abstracts reading and writing process environment variables by name, so callers can depend on an
 * injectable implementation.
 */
namespace DeepL.Utilities.Environment
{
    public interface IEnvironmentVariableManager
    {
#pragma warning disable CA1054 // URI-like parameters should not be strings. They are not URIs...
        void SetEnvironmentVariable(string key, string value);
#pragma warning restore CA1054 // URI-like parameters should not be strings
#pragma warning disable CA1055 // URI-like return values should not be strings. They are not URIs...
        /// <summary>
        /// The EnvironmentVariableManager implementation returns null when the key is not set.
        /// </summary>
        string GetEnvironmentVariable(string key);
#pragma warning restore CA1055 // URI-like return values should not be strings
    }
}
