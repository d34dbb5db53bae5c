/*
 * Implements an in-process message bus on one shared Rx Subject<object>. Publish pushes any object
 * into it, Observe<T> filters the stream by type, and CreateSubject<T> returns a typed view over
 * the same subject. Every observer therefore sees matching messages no matter which of these
 * routes published them. Disposing the aggregator disposes that shared subject.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace DeepL.Utilities.Events
{
    internal sealed class EventAggregator : IEventAggregator
    {
        /// <summary>
        /// The single shared stream; a Subject does not replay, so subscribers get only messages
        /// published after they subscribe.
        /// </summary>
        private readonly Subject<object> subject = new Subject<object>();

        public void Dispose()
        {
            subject.Dispose();
        }

        public IObservable<T> Observe<T>()
        {
            // OfType drops messages of other types and matches subtypes, so Observe<object>
            // receives every message.
            return subject.OfType<T>();
        }

        public ISubject<T> CreateSubject<T>()
        {
            // The wrapper shares the aggregator's subject, so values passed to its OnNext reach
            // all observers of the bus, not only observers of this typed subject.
            return new InfiniteUntypedWrapper<T>(subject);
        }

        public void Publish(object message)
        {
            subject.OnNext(message);
        }

        /// <summary>
        /// Typed ISubject view over the untyped subject that ignores completion and errors, so no
        /// single producer can end the shared stream for the other subscribers.
        /// </summary>
        private sealed class InfiniteUntypedWrapper<T> : ISubject<T>
        {
            private readonly ISubject<object> subject;

            public InfiniteUntypedWrapper(ISubject<object> subject)
            {
                this.subject = subject;
            }

            /// <summary>
            /// Disposes the shared subject itself, so disposing any created typed subject also
            /// disposes the aggregator's stream for all users.
            /// </summary>
            public void Dispose()
            {
                (subject as IDisposable)?.Dispose();
            }

            public void OnCompleted()
            {
                // NOOP- the observer cannot be completed
            }

            public void OnError(Exception error)
            {
                // StartSwallowing your exceptions...
            }

            public void OnNext(T value)
            {
                subject.OnNext(value);
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                // Each subscription wraps the observer so the untyped messages are filtered down
                // to T before delivery.
                return subject.Subscribe(new UntypedWrapperObserverWrapper<T>(observer));
            }

            private sealed class UntypedWrapperObserverWrapper<S> : IObserver<object>
            {
                private readonly IObserver<S> observer;

                public UntypedWrapperObserverWrapper(IObserver<S> observer)
                {
                    this.observer = observer;
                }

                public void OnCompleted()
                {
                    observer.OnCompleted();
                }

                public void OnError(Exception error)
                {
                    observer.OnError(error);
                }

                public void OnNext(object value)
                {
                    // filter out type casting errors when observer observes only one type of messages but allow publishing multiple types
                    if (value is S typed)
                    {
                        // A null message never matches `is S`, so nulls and messages of other
                        // types are skipped without a cast exception.
                        observer.OnNext(typed);
                    }
                }
            }
        }
    }
}
