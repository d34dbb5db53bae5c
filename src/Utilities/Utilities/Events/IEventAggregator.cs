/*
 * Combines event observing, publishing and subject creation into one disposable contract.
 */
using System;

namespace DeepL.Utilities.Events
{
    public interface IEventAggregator : IEventObserver, IEventPublisher, IEventSubjectFactory, IDisposable
    {
    }
}
