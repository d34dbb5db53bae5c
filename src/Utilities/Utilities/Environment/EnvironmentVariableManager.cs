namespace DeepL.Utilities.Environment
{
    /// <summary>
    /// Manages environment variables.
    /// </summary>
    public class EnvironmentVariableManager : IEnvironmentVariableManager
    {
        /// <summary>
        /// Sets the environment variable and its value.
        /// </summary>
        /// <param name="key"> env. variable that we want to set. </param>
        /// <param name="value"> env. variable's value we want to set. </param>
        public void SetEnvironmentVariable(string key, string value)
        {
            // Affects only the current process; a null or empty value deletes the variable, a null
            // key throws.
            System.Environment.SetEnvironmentVariable(key, value);
        }

        /// <summary>
        /// Gets an environment variable value.
        /// </summary>
        /// <param name="key"> variable name that value is searching for. </param>
        /// <returns> If variable found in environment variables list of current PC value is returned otherwise null.</returns>
        public string GetEnvironmentVariable(string key)
        {
            // Reads the current process environment; a null key throws ArgumentNullException
            // rather than returning null.
            return System.Environment.GetEnvironmentVariable(key);
        }
    }
}
