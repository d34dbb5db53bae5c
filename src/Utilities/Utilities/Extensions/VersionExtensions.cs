using System;

namespace DeepL.Utilities.Extensions
{
    public static class VersionExtensions
    {
        public static string ToSemanticVersionString(this Version version)
        {
            var variant = version;
            if (variant.Build < 0)
            {
                variant = new Version(version.Major, version.Minor, 0);
            }
            return variant.ToString(3);
        }
    }
}
