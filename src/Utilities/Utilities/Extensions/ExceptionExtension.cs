using System;
using System.Collections.Generic;

namespace DeepL.Utilities.Extensions
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// Iterates over the hierarchy of the current exception and all sub exceptions (InnerException).
        /// </summary>
        /// <remarks>
        /// The first item is always this exception.
        /// </remarks>
        public static IEnumerable<Exception> IterateSelfAndInner(this Exception exception)
        {
            yield return exception;

            // Follows only InnerException, so an AggregateException's other inner exceptions are
            // not visited.
            for (var child = exception.InnerException; child != null; child = child.InnerException)
            {
                yield return child;
            }
        }

        /// <summary>
        /// Checks if the innermost exception is of specified type or is inherited from specified type (T)
        /// </summary>
        public static bool IsSourceOfType<T>(this Exception exception)
        {
            var source = exception;
            // Walks to the innermost exception; a null exception gives false because null is not
            // T.
            while (source?.InnerException != null)
            {
                source = source.InnerException;
            }

            return source is T;
        }
    }
}
