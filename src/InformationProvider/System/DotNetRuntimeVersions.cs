/*
 * Lists the installed .NET runtimes by running dotnet.exe --list-runtimes and caching its standard
 * output as the display text. DisplayRepresentation calls CollectNow on first read, and
 * isCollected then stops further runs, whether the tool was found or not. A non-zero exit code is
 * logged as information and the captured output is still kept.
 */
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System;
using System.Diagnostics;
using System.IO;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class DotNetRuntimeVersions : SystemBaseSupportInformation, ICollectSupportInformation
    {
        private string displayRepresentation;
        /// <summary>
        /// Set once an attempt has finished, even when the text is the missing-tool message or no
        /// process was started; left false after an exception, so the next read tries again.
        /// </summary>
        private bool isCollected;

        internal DotNetRuntimeVersions()
            : base()
        { }

        public override string DisplayName
        {
            get { return Resources.DotNetRuntimeVersionsCaption; }
        }

        public override string DisplayRepresentation
        {
            get
            {
                if (!IsCollected)
                {
                    CollectNow();
                }

                return displayRepresentation;
            }
        }

        public override string Documentation
        {
            get { return Resources.DotNetRuntimeVersionsDoc; }
        }

        #region ICollectSupportInformation

        public bool IsCollected
        {
            get { return isCollected; }
        }

        public void CollectNow()
        {
            try
            {
                if (!isCollected)
                {
                    // The path is built from the Program Files folder; for a 32-bit process on
                    // 64-bit Windows that folder resolves to the x86 one.
                    string dotNetTool = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "dotnet", "dotnet.exe");

                    // Stop if file does not exist.
                    if (!File.Exists(dotNetTool))
                    {
                        displayRepresentation = "Could not get any information because file " + dotNetTool + " does not exist.";
                        isCollected = true;
                        return;
                    }

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.CreateNoWindow = true;
                    // The later assignment to false is the one in effect, and output redirection
                    // requires it.
                    startInfo.UseShellExecute = true;
                    startInfo.FileName = dotNetTool;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.Arguments = "--list-runtimes";
                    startInfo.RedirectStandardOutput = true;
                    startInfo.UseShellExecute = false;
                    int exitCode = 0;
                    // If Process.Start returns null, exitCode stays 0, nothing is logged, and the
                    // display text stays null while the result is still marked collected.
                    using (Process cmdline = Process.Start(startInfo))
                    {
                        if (!ReferenceEquals(cmdline, null))
                        {
                            // Output is read before waiting for exit, so a long list cannot
                            // fill the pipe and stall the tool.
                            displayRepresentation = cmdline.StandardOutput.ReadToEnd();
                            cmdline.WaitForExit();
                            exitCode = cmdline.ExitCode;
                        }
                    }

                    if (exitCode != 0)
                    {
                        SessionManagerLogging.WriteInfoLogEntry(typeof(torneTec.SessionManager.Licensing.CmContainer), $"An error occurred while trying to get information about installed .NET runtimes. The tool 'dotnet.exe' returned with exit code '{exitCode}'.", nameof(CollectNow));
                    }

                    isCollected = true;

                }
            }
            catch (Exception ex)
            {
                // An exception leaves isCollected false and the display text as it was.
                SessionManagerLogging.WriteExceptionLogEntry(GetType(), true, ex, nameof(CollectNow));
            }
        }
        #endregion
    }
}
