/*
 * Holds the pipe name that IpcPipeFactory uses for both the server and the client ends, so both
 * processes must use the same name.
 */
namespace DeepL.Utilities.InterProcessCommunication
{
    using JetBrains.Annotations;

    public sealed class IpcPipeConfig
    {
        #region Construction and Destruction

        public IpcPipeConfig([NotNull] string name)
        {
            Name = name;
        }

        #endregion

        #region Properties

        [NotNull]
        public string Name { get; }

        #endregion
    }
}
