using System;

namespace DeepL.Utilities.Extensions
{
    public static class VersionExtensions
    {
        public static string ToSemanticVersionString(this Version version)
        {
            var semanticVersion = version;
            // Build is -1 when unset; 1.2 becomes "1.2.0" instead of ToString(3) throwing.
            if (semanticVersion.Build < 0)
            {
                semanticVersion = new Version(version.Major, version.Minor, 0);
            }
            return semanticVersion.ToString(3);
        }
    }
}
