/*
 * Opens a URL, folder or file with the operating system's default handler through Process.Start
 * and silently ignores any failure. A folder or file that does not exist is skipped without trying
 * to launch it.
 */
namespace DeepL.Utilities.Process
{
    using System;
    using System.Diagnostics;
    using System.IO;

    public static class ProcessHelper
    {
        public static void OpenExternalWebsite(Uri uri)
        {
            try
            {
                // AbsoluteUri passes the full, escaped address to the handler.
                Process.Start(new ProcessStartInfo(uri.AbsoluteUri));
            }
            catch (Exception)
            {
                // on Windows XP this can fail (as far as I know) because of URL handler missing
            }
        }

        public static void OpenFolder(string directory)
        {
            if (!Directory.Exists(directory))
                return;

            try
            {
                // Failures to launch are swallowed, so callers get no sign that nothing opened.
                Process.Start(directory);
            }
            catch (Exception)
            {
            }
        }

        public static void OpenFile(string file)
        {
            if (!File.Exists(file))
                return;

            try
            {
                Process.Start(new ProcessStartInfo(file));
            }
            catch (Exception)
            {
            }
        }
    }
}
