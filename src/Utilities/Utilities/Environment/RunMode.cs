namespace DeepL.Utilities.Environment
{
    /// <summary>
    /// Defines the system's default parameter value.
    /// </summary>
    internal class RunMode : IRunMode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RunMode" /> class.
        /// </summary>
        public RunMode()
        {
            // Fixed at construction; the property has no setter, so it never changes.
            IsDebug = false;
        }

        /// <summary>
        /// Gets a value indicating whether the system is in debug mode.
        /// </summary>
        public bool IsDebug { get; }
    }
}
