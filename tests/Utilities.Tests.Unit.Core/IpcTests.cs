/*
 * Integration tests for inter-process messaging over a named pipe. Each test builds its pipe name
 * from a fresh GUID, so tests never share a pipe. Messages are written through the facade and read
 * back from its observable of external messages. A third test checks the wire format directly on a
 * memory stream: one snake-case JSON object per line.
 */
namespace DeepL.Utilities.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using InterProcessCommunication;
    using Xunit;

    public class IpcTests
    {
        public sealed class Note
        {
            public string NoteText { get; set; }
        }

        [Fact]
        public void MessagesArriveInOrderAndWhole()
        {
            var ipc = new IpcFacade(new IpcPipeFactory(new IpcPipeConfig("deepl-test-" + Guid.NewGuid().ToString("N"))), new IpcReaderWriterFactory());
            var received = new List<string>();
            // A long payload checks that large messages still arrive whole.
            var text = new string('x', 70000);

            // Replay plus Connect starts listening before any write, so no message is lost.
            // Take(3) ends the stream after the three notes, and Timeout bounds the wait if one
            // never arrives.
            var messages = ipc.GetExternalMessagesAs<Note>(TaskPoolScheduler.Default).Timeout(TimeSpan.FromSeconds(30)).Take(3).Replay();
            using (messages.Connect())
            {
                ipc.WriteMessage(new Note { NoteText = "first" });
                ipc.WriteMessage(new Note { NoteText = "second" });
                ipc.WriteMessage(new Note { NoteText = text });

                foreach (var note in messages.ToEnumerable())
                    received.Add(note.NoteText);
            }

            Assert.Equal(new[] { "first", "second", text }, received);
        }

        [Fact]
        public void MessageOfAnotherShapeEndsStreamWithError()
        {
            var ipc = new IpcFacade(new IpcPipeFactory(new IpcPipeConfig("deepl-test-" + Guid.NewGuid().ToString("N"))), new IpcReaderWriterFactory());

            var messages = ipc.GetExternalMessagesAs<Note>(TaskPoolScheduler.Default).Timeout(TimeSpan.FromSeconds(10)).Replay();
            using (messages.Connect())
            {
                ipc.WriteMessage("no note");

                // A plain string cannot be read as a Note, so the stream faults with the
                // serializer's exception, which Wait rethrows.
                Assert.Throws<Newtonsoft.Json.JsonSerializationException>(() => messages.Wait());
            }
        }

        [Fact]
        public void WriterSendsOneSnakeCaseLineThatReaderReads()
        {
            var factory = new IpcReaderWriterFactory();
            var stream = new System.IO.MemoryStream();
            using (var writer = factory.CreateWriter(stream))
                writer.Write(new Note { NoteText = "hi" });

            // Property names are written in snake_case, and the message ends with a single
            // newline.
            Assert.Equal("{\"note_text\":\"hi\"}\n", System.Text.Encoding.UTF8.GetString(stream.ToArray()));
            stream.Position = 0;
            using (var reader = factory.CreateReader(stream))
                Assert.Equal("hi", reader.Read<Note>().NoteText);
        }
    }
}
