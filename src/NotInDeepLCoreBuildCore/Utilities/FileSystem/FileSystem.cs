/*
 * Wraps System.IO existence checks for files and directories and treats null or empty paths as
 * absent rather than passing them on.
 */
namespace DeepL.Utilities.FileSystem
{
    using System;
    using System.IO;

    internal class FileSystem : IFileSystem
    {
        public bool IsFileExists(string filename)
        {
            return !string.IsNullOrEmpty(filename) && File.Exists(filename);
        }

        public bool IsDirectoryExists(string directoryName)
        {
            return !string.IsNullOrEmpty(directoryName) && Directory.Exists(directoryName);
        }

        /// <summary>
        /// Returns 0 for a missing file, so a zero result does not tell an absent file from an
        /// empty one.
        /// </summary>
        public long DetermineFileSizeBytes(string filename)
        {
            if (!IsFileExists(filename))
                return 0;

            return new FileInfo(filename).Length;
        }

        public bool IsDirectoryWritable(string directoryName)
        {
            if (string.IsNullOrEmpty(directoryName))
                return false;

            // Writability is tested by creating a randomly named file in the directory. Any
            // exception, such as denied access or a missing directory, gives false.
            try
            {
                var file = Path.Combine(directoryName, Path.GetRandomFileName());
                // FileOptions.DeleteOnClose in order to remove the file finally
                using (File.Create(file, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
