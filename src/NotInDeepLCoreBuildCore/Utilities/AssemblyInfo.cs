using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]

// Url
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]

// AlphaNumericComparer
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]

// Extensions
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]
[assembly: InternalsVisibleTo("Activation.Tests.Unit.Core")]

// Scheduling
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]

// Presentation
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]

// Process
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]

// Http
[assembly: InternalsVisibleTo("Utilities.Tests.Unit.Core")]
[assembly: InternalsVisibleTo("Updates.Tests.Unit.Core")]

namespace DeepL.Utilities
{
    internal class AssemblyInfo
    {
    }
}
