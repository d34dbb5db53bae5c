/*
 * Creates the two ends of one named pipe: an inbound-only server for reading and an outbound-only
 * client for writing, so data flows one way, from client to server.
 */
namespace DeepL.Utilities.InterProcessCommunication
{
    using System.IO.Pipes;
    using JetBrains.Annotations;

    public sealed class IpcPipeFactory
    {
        #region Construction and Destruction

        public IpcPipeFactory([NotNull] IpcPipeConfig config)
        {
            pipeName = config.Name;
        }

        #endregion

        #region Methods

        [PublicAPI]
        public NamedPipeServerStream CreateServer()
        {
            return new NamedPipeServerStream(pipeName, PipeDirection.In);
        }

        [PublicAPI]
        public NamedPipeClientStream CreateClient()
        {
            return new NamedPipeClientStream(localComputer, pipeName, PipeDirection.Out);
        }

        #endregion

        #region Member

        /// <summary>
        /// "." denotes the local machine, so clients reach only servers on the same computer.
        /// </summary>
        private const string localComputer = ".";
        private readonly string pipeName;

        #endregion
    }
}
