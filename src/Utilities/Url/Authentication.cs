/*
 * Immutable pair of scheme and parameter for an authorization value; IsValid is true only when
 * both are non-empty.
 */
namespace DeepL.Utilities.Url
{
    using System.ComponentModel;

    [ImmutableObject(true)]
    [DataObject]
    public sealed class Authentication
    {
        public Authentication(string scheme, string parameter)
        {
            Scheme = scheme;
            Parameter = parameter;
        }

        public bool IsValid => !string.IsNullOrEmpty(Scheme) && !string.IsNullOrEmpty(Parameter);

        public string Scheme { get; }

        public string Parameter { get; }

        /// <summary>
        /// None has empty parts, so its IsValid is false.
        /// </summary>
        public static readonly Authentication None = new Authentication(string.Empty, string.Empty);
    }
}
