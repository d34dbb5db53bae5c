namespace DeepL.Utilities
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    ///     Contains properties about a process. Use it to distinguish in which process
    ///     a (DLL) module is loaded to.
    ///     More information: https://msdn.microsoft.com/en-us/library/windows/desktop/ms684847(v=vs.100).aspx
    /// </summary>
    [ImmutableObject(true)]
    [DataObject]
    public sealed class ProcessInfo : IEquatable<ProcessInfo>
    {
        /// <summary>
        /// Multiplier for combining field hashes in GetHashCode.
        /// </summary>
        private const int hashingPrime = 23;
        private const string svcHostProcessExeName = "svchost.exe";

        /// <summary>
        /// A negative ID yields an instance with empty strings. If the process cannot be opened,
        /// all properties stay null or false.
        /// </summary>
        public ProcessInfo(int processId)
        {
            if (processId < 0)
            {
                // This routine is used for a workaround. We need to get the process info from other processes,
                // but we don't know the process ID. Therefore we just pass -1 to create an dummy instance
                SetInitialData(string.Empty, string.Empty, string.Empty, string.Empty);
                return;
            }

            try
            {
                using (var process = System.Diagnostics.Process.GetProcessById(processId))
                {
                    var processName = process.ProcessName;
                    string fileName = null;
                    string displayName = null;

                    try
                    {
                        // Reading MainModule can throw Win32Exception. fileName and displayName
                        // then stay null.
                        var mainModule = process.MainModule;
                        if (mainModule != null)
                        {
                            fileName = mainModule.FileName;
                            displayName = mainModule.FileVersionInfo.FileDescription;
                        }
                    }
                    catch (Win32Exception) // was thrown when search for main module without admin rights
                    {
                        // IsAdmin is set only on this path. It is never set from the process
                        // token.
                        IsAdmin = true;
                    }

                    // With no file description, DisplayName falls back to the process name.
                    SetInitialData(processName, fileName, displayName);
                }
            }
            catch // in case of race condition if process was running to check but is finished at processing step
            {
            }
        }

        public ProcessInfo(string processName, string fileName, string displayName)
        {
            SetInitialData(processName, fileName, displayName);
        }

        public ProcessInfo(string processName, string exeName, string fileName, string displayName)
        {
            SetInitialData(processName, exeName, fileName, displayName);
        }

        #region Properties

        public string DisplayName { get; private set; }

        public string ExeName { get; private set; }

        public string FileName { get; private set; }

        public bool IsCurrentProcess { get; private set; }

        public bool IsSvcHostedProcess { get; private set; }

        public string ProcessName { get; private set; }

        public byte[] Icon { get; set; }

        /// <summary>
        ///     Indicates whether the process is running with admin privileges or not.
        /// </summary>
        public bool IsAdmin { get; private set; }

        #endregion

        #region IEquatable<ProcessInfo> Members

        /// <summary>
        /// Only ProcessName and DisplayName count. File name, exe name and icon are ignored, so two
        /// instances of one program compare equal.
        /// </summary>
        public bool Equals(ProcessInfo other)
        {
            return ProcessName == other.ProcessName &&
                DisplayName == other.DisplayName;
        }

        #endregion

        public override bool Equals(object obj)
        {
            //check for null and compare run-time types.
            return obj is ProcessInfo processInfo && Equals(processInfo);
        }

        /// <summary>
        /// Hashes the same two fields as Equals and skips null fields.
        /// </summary>
        public override int GetHashCode()
        {
            // String hash codes are not guaranteed stable across runs, so this value must not be
            // stored.
            var hashCode = string.Empty.GetHashCode();
            hashCode = ProcessName != null ? hashCode * hashingPrime + ProcessName.GetHashCode() : hashCode;
            hashCode = DisplayName != null ? hashCode * hashingPrime + DisplayName.GetHashCode() : hashCode;

            return hashCode;
        }

        private void SetInitialData(string processName, string fileName, string displayName)
        {
            ProcessName = processName;
            DisplayName = !string.IsNullOrEmpty(displayName) ? displayName : ProcessName;
            // With this overload, FileName is never null.
            FileName = fileName ?? string.Empty;
            // The exe name is lower-cased, so "C:\Tools\App.EXE" gives "app.exe".
            ExeName = FileName != null ? Path.GetFileName(FileName).ToLower() : string.Empty;
            // Case-insensitive substring match on the full path.
            IsSvcHostedProcess = FileName?.ToLower().Contains(svcHostProcessExeName) ?? false;
            // True whenever both names are non-empty. The process ID is not consulted.
            IsCurrentProcess = !string.IsNullOrEmpty(ProcessName) && !string.IsNullOrEmpty(ExeName);
        }

        private void SetInitialData(string processName, string exeName, string fileName, string displayName)
        {
            ProcessName = processName;
            DisplayName = !string.IsNullOrEmpty(displayName) ? displayName : ProcessName;
            // Unlike the other overload, fileName and exeName are kept as passed, including null.
            FileName = fileName;
            ExeName = exeName;
            IsSvcHostedProcess = FileName?.ToLower().Contains(svcHostProcessExeName) ?? false;
            IsCurrentProcess = !string.IsNullOrEmpty(ProcessName) && !string.IsNullOrEmpty(ExeName);
        }

        #region == and != Operator

        /// <summary>
        /// Static Equals returns early for the same reference or a null side, so comparing with
        /// null never dereferences.
        /// </summary>
        public static bool operator ==(ProcessInfo obj1, ProcessInfo obj2)
        {
            return Equals(obj1, obj2);
        }

        public static bool operator !=(ProcessInfo obj1, ProcessInfo obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
