/*
 * Prints the command-line arguments one per line, ordered by the IAlphaNumericComparer resolved
 * from a service container built with AddUtilities.
 */
namespace DeepL.Utilities.Example
{
    using System;
    using System.Linq;
    using Microsoft.Extensions.DependencyInjection;

    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var provider = new ServiceCollection().AddUtilities().BuildServiceProvider())
            {
                var comparer = provider.GetRequiredService<IAlphaNumericComparer>();
                // OrderBy sorts stably, so arguments the comparer ranks equal keep their input
                // order; no arguments prints nothing.
                foreach (var name in args.OrderBy(name => name, comparer))
                    Console.WriteLine(name);
            }
        }
    }
}
