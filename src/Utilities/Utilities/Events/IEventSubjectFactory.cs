/*
 * Creates typed subjects that both publish to and observe the shared event stream.
 */
using System.Reactive.Subjects;

namespace DeepL.Utilities.Events
{
    public interface IEventSubjectFactory
    {
        ISubject<T> CreateSubject<T>();
    }
}
