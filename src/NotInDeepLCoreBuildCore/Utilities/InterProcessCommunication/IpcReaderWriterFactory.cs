/*
 * Wraps a pipe stream in a reader or writer that exchanges objects as single lines of snake_case
 * JSON, encoded as UTF-8 without a byte-order mark. Each message is one newline-terminated line,
 * so each Read consumes exactly one message. Disposing the reader or writer leaves the stream
 * open, so the caller controls the pipe's lifetime.
 */
namespace DeepL.Utilities.InterProcessCommunication
{
    using System;
    using System.IO;
    using System.Text;
    using Json;
    using JetBrains.Annotations;

    public sealed class IpcReaderWriterFactory
    {
        #region Methods

        [PublicAPI]
        public IIpcReader CreateReader(Stream stream)
        {
            // false turns off encoding detection from byte-order marks; the final true keeps the
            // stream open when the reader is disposed.
            return new IpcReader(new StreamReader(stream, encoding, false, bufferSize, true));
        }

        [PublicAPI]
        public IIpcWriter CreateWriter(Stream stream)
        {
            // AutoFlush sends each line at once, so the server receives the message without an
            // explicit flush.
            return new IpcWriter(new StreamWriter(stream, encoding, bufferSize, true)
            {
                AutoFlush = true,
                NewLine = newLine
            });
        }

        #endregion

        #region Members

        private const int bufferSize = 65536;
        /// <summary>
        /// A fixed "\n" keeps the line ending the same on every platform, and ReadLine splits on
        /// it.
        /// </summary>
        private const string newLine = "\n";
        /// <summary>
        /// false omits the UTF-8 preamble, so no byte-order mark comes before the first JSON line.
        /// </summary>
        private readonly UTF8Encoding encoding = new UTF8Encoding(false);
        #endregion

        #region Nested Types

        private abstract class IpcBase
        {
            #region Construction and Destruction

            protected IpcBase()
            {
                // Reader and writer both use snake_case names, so the property names one side
                // writes match what the other side reads.
                Converter = new JsonConvert(useSnakeCase: true);
            }

            #endregion

            #region Properties

            [NotNull]
            protected JsonConvert Converter { get; }

            #endregion
        }

        private sealed class IpcReader : IpcBase, IIpcReader
        {
            private readonly StreamReader reader;

            public IpcReader([NotNull] StreamReader reader)
            {
                this.reader = reader;
            }

            public void Dispose()
            {
                reader.Dispose();
            }

            [PublicAPI]
            public T Read<T>() where T : class
            {
                // ReadLine returns null at end of stream; the null is replaced with an empty
                // string before deserialization.
                return Converter.Deserialize<T>(reader.ReadLine() ?? "");
            }
        }

        private sealed class IpcWriter : IpcBase, IIpcWriter
        {
            private readonly StreamWriter writer;

            public IpcWriter([NotNull] StreamWriter writer)
            {
                this.writer = writer;
            }

            public void Dispose()
            {
                writer.Dispose();
            }

            [PublicAPI]
            public void Write<T>(T value)
            {
                writer.WriteLine(Converter.Serialize(value));
            }
        }

        #endregion
    }
}
