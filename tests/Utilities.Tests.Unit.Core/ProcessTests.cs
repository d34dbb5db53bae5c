/*
 * Unit tests for ProcessInfo, built either from a process id or from given names, and for
 * ProcessHelper opening files and folders. They cover the current process, an invalid id, svchost
 * detection, name-based equality and launching a real script.
 */
namespace DeepL.Utilities.Tests
{
    using System.IO;
    using System.Threading;
    using Process;
    using Xunit;
    using DiagnosticsProcess = System.Diagnostics.Process;

    public class ProcessTests
    {
        [Fact]
        public void DescribesCurrentProcessById()
        {
            using (var current = DiagnosticsProcess.GetCurrentProcess())
            {
                var info = new ProcessInfo(current.Id);

                Assert.Equal(current.ProcessName, info.ProcessName);
                // ExeName is the lower-cased file name of the main module.
                Assert.Equal(Path.GetFileName(current.MainModule.FileName).ToLower(), info.ExeName);
                Assert.True(info.IsCurrentProcess);
            }
        }

        [Fact]
        public void NegativeIdGivesEmptyPlaceholder()
        {
            // A negative id gives empty names and false flags instead of throwing.
            var info = new ProcessInfo(-1);

            Assert.Equal("", info.ProcessName);
            Assert.Equal("", info.FileName);
            Assert.False(info.IsCurrentProcess);
            Assert.False(info.IsSvcHostedProcess);
        }

        [Fact]
        public void NamesGivenDirectlyDetectSvcHost()
        {
            // With a null display name, DisplayName falls back to the process name, and the
            // mixed-case file name SvcHost.exe still yields ExeName svchost.exe and counts as
            // svchost-hosted.
            var hosted = new ProcessInfo("svchost", "/windows/system32/SvcHost.exe", null);
            var plain = new ProcessInfo("deepl", "deepl.exe", "/apps/deepl.exe", "DeepL");

            Assert.Equal("svchost.exe", hosted.ExeName);
            Assert.Equal("svchost", hosted.DisplayName);
            Assert.True(hosted.IsSvcHostedProcess);
            Assert.False(plain.IsSvcHostedProcess);
            Assert.True(plain.IsCurrentProcess);
        }

        [Fact]
        public void EqualityUsesProcessAndDisplayName()
        {
            var info = new ProcessInfo("deepl", "/a/deepl.exe", "DeepL");
            // The file paths differ, yet the two objects compare equal and hash alike, because
            // process name and display name match.
            var sameNames = new ProcessInfo("deepl", "deepl", "/b/other.exe", "DeepL");

            Assert.True(info == sameNames);
            Assert.Equal(info.GetHashCode(), sameNames.GetHashCode());
            Assert.True(info != new ProcessInfo("deepl", "/a/deepl.exe", "Other"));
            // Comparing with null through == returns false rather than throwing.
            Assert.False(info == null);
        }

        [Fact]
        public void OpensExistingFilesOnly()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var script = Path.Combine(folder, "run.sh");
            var marker = Path.Combine(folder, "started");
            // The script only creates a marker file, so the marker's appearance proves that
            // OpenFile really ran it.
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + marker + "'\n");
            // The script must be executable before it can be run; chmod is a Unix tool, so this
            // test expects a Unix-like host.
            DiagnosticsProcess.Start("chmod", "+x " + script).WaitForExit();

            // Missing paths must be handled without throwing, since an exception here would fail
            // the test.
            ProcessHelper.OpenFolder(Path.Combine(folder, "missing"));
            ProcessHelper.OpenFile(Path.Combine(folder, "missing.sh"));
            ProcessHelper.OpenFile(script);

            // The launched process runs on its own, so the marker is polled up to 100 times at 100
            // ms intervals, about 10 seconds in all.
            for (var i = 0; i < 100 && !File.Exists(marker); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(marker));
            Directory.Delete(folder, true);
        }
    }
}
