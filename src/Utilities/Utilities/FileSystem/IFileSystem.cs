/*
 * Abstracts the file existence, size and writability checks callers need, so an implementation can
 * be injected.
 */
namespace DeepL.Utilities.FileSystem
{
    public interface IFileSystem
    {
        bool IsFileExists(string filename);
        bool IsDirectoryExists(string directoryName);
        long DetermineFileSizeBytes(string filename);
        bool IsDirectoryWritable(string directoryName);
    }
}
