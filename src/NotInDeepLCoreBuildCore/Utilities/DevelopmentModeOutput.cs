/*
 * Relays development-only text lines: WriteLine pushes each message into a subject, and every
 * subscriber of ObserveOutput receives it.
 */
namespace DeepL.Utilities
{
    using System;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;

    /// <summary>
    ///     Output that is only intended for (increased) visibilty during development.
    /// </summary>
    internal class DevOutput : IDevOutput, IDevOutputWriter
    {
        private readonly Subject<string> outputSubject = new Subject<string>();

        /// <summary>
        /// AsObservable hides the subject, so subscribers cannot push messages themselves.
        /// </summary>
        public IObservable<string> ObserveOutput => outputSubject.AsObservable();

        public void WriteLine(string message)
        {
            outputSubject.OnNext(message);
        }

        public void Dispose()
        {
            outputSubject.Dispose();
        }
    }
}
