/*
 * Unit tests for Rx helpers: an observer that survives errors and completion, a tracing operator,
 * Unit helpers, and composition of disposables.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reactive;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using Disposables;
    using Extensions;
    using Xunit;

    public class ReactiveTests
    {
        [Fact]
        public void InfiniteObserverIgnoresCompletionAndErrors()
        {
            var events = new List<string>();
            var observer = Observer.Create<int>(x => events.Add(x.ToString()), e => events.Add("error"), () => events.Add("done"))
                .ToInfiniteObserver();

            // Neither OnError nor OnCompleted reaches the wrapped observer, and OnNext after them
            // still gets through, giving only 1 and 2.
            observer.OnNext(1);
            observer.OnError(new Exception());
            observer.OnCompleted();
            observer.OnNext(2);

            Assert.Equal(new[] { "1", "2" }, events);
        }

        [Fact]
        public void TraceWritesAndPassesValues()
        {
            var listener = new StringTraceListener();
            // The listener is removed in finally because Trace.Listeners is process-wide and would
            // otherwise keep collecting output from other tests.
            Trace.Listeners.Add(listener);
            try
            {
                Assert.Equal(new[] { 4 }, Observable.Return(4).Trace("numbers").ToEnumerable());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            // Trace output is expected to contain "Rx: numbers [" and "] 4"; the text between the
            // brackets is not checked.
            Assert.Contains("Rx: numbers [", listener.Text);
            Assert.Contains("] 4", listener.Text);
        }

        [Fact]
        public void UnitHelpers()
        {
            var units = new List<Unit>();
            var subject = new Subject<Unit>();
            using (subject.Subscribe(units.Add))
                subject.OnNextUnit();

            Assert.Equal(new[] { Unit.Default }, units);
            Assert.Equal(new[] { Unit.Default, Unit.Default }, Observable.Range(1, 2).SelectUnit().ToEnumerable());
        }

        [Fact]
        public void DisposingParentDisposesWhatWasAdded()
        {
            var disposed = new List<string>();
            var parent = new CompositeDisposable();
            var child = Disposable.Create(() => disposed.Add("later")).DisposeLaterBy(parent);
            // The implicit conversion wraps the same parent, so += adds to the parent and Dispose
            // disposes it.
            CompositeDisposableWrapper wrapper = parent;
            wrapper += Disposable.Create(() => disposed.Add("added"));

            wrapper.Dispose();

            Assert.NotNull(child);
            // Disposal follows the order of adding: first the child from DisposeLaterBy, then the
            // one added through +=.
            Assert.Equal(new[] { "later", "added" }, disposed);
        }

        /// <summary>
        /// Collects all trace text into one string that the test can search.
        /// </summary>
        private sealed class StringTraceListener : TraceListener
        {
            public string Text { get; private set; } = "";

            public override void Write(string message) => Text += message;

            public override void WriteLine(string message) => Text += message + "\n";
        }
    }
}
