/*
 * Sends and receives typed messages between processes over one named pipe. WriteMessage opens a
 * client end, connects within timeoutInMs, writes one serialized message and closes the pipe.
 * GetExternalMessagesAs runs a loop on a long-running scheduler: it waits for a client, reads one
 * message, disconnects so the next client can connect, and publishes the message through a
 * subject. The pipe name and the message format come from the two injected factories.
 */
namespace DeepL.Utilities.InterProcessCommunication
{
    using System;
    using System.Reactive.Concurrency;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using JetBrains.Annotations;

    public sealed class IpcFacade
    {
        #region Construction and Destruction

        public IpcFacade(
            IpcPipeFactory ipcPipeFactory,
            IpcReaderWriterFactory ipcReaderWriterFactory)
        {
            pipeFactory = ipcPipeFactory;
            readerWriterFactory = ipcReaderWriterFactory;
        }

        #endregion

        #region Members

        private readonly IpcPipeFactory pipeFactory;
        private readonly IpcReaderWriterFactory readerWriterFactory;

        #endregion

        #region Methods

        [PublicAPI]
        public void WriteMessage<T>(T message)
        {
            using (var pipeToWriteTo = pipeFactory.CreateClient())
            {
                // NamedPipeClientStream.Connect throws a TimeoutException if no server accepts
                // within 3000 ms; that exception propagates to the caller.
                pipeToWriteTo.Connect(timeoutInMs);

                using (var writer = readerWriterFactory.CreateWriter(pipeToWriteTo))
                {
                    writer.Write(message);
                }
            }
        }

        [PublicAPI]
        public IObservable<T> GetExternalMessagesAs<T>(IScheduler scheduler) where T : class
        {
            var messageSubject = new Subject<T>();

            var scheduling = scheduler
                .AsLongRunning()
                .ScheduleLongRunning(
                    cancelable =>
                    {
                        try
                        {
                            using (var pipeForReading = pipeFactory.CreateServer())
                            {
                                // Cancellation is checked only between messages, so disposal takes
                                // effect after the current wait and read finish.
                                while (!cancelable.IsDisposed)
                                {
                                    if (!pipeForReading.IsConnected)
                                    {
                                        pipeForReading.WaitForConnection();
                                    }

                                    using (var reader = readerWriterFactory.CreateReader(pipeForReading))
                                    {
                                        var readMessage = reader.Read<T>();
                                        // Disconnecting before publishing frees the server end for
                                        // the next client before any subscriber code runs.
                                        pipeForReading.Disconnect();
                                        messageSubject.OnNext(readMessage);
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // Any exception, including a failed read, ends the loop and is
                            // forwarded as OnError, which ends the sequence.
                            messageSubject.OnError(exception);
                        }
                    });

            // The loop starts when this method is called, not when someone subscribes. Because a
            // plain Subject is used, messages read before a subscriber attaches are not replayed.
            // Disposing the subscription disposes the scheduling handle, which the loop sees as
            // cancelable.IsDisposed.
            return Observable.Using(() => scheduling, _ => messageSubject);
        }

        #endregion

        private static readonly int timeoutInMs = 3000;
    }
}
