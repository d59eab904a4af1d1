/*
 * Lists the installed .NET SDKs by running dotnet.exe with --list-sdks and keeping what it writes
 * to standard output. CollectNow runs the tool at most once per instance after it completes or
 * finds the tool missing, and DisplayRepresentation triggers it on first read. Exit codes other
 * than 0 are only logged, so whatever the tool printed is still shown.
 */
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System;
using System.Diagnostics;
using System.IO;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class DotNetSdkVersions : SystemBaseSupportInformation, ICollectSupportInformation
    {
        private string displayRepresentation;
        /// <summary>
        /// True after any completed attempt, including a missing tool or a null process; an
        /// exception leaves it false so that a later read retries.
        /// </summary>
        private bool isCollected;

        internal DotNetSdkVersions()
            : base()
        { }

        public override string DisplayName
        {
            get { return Resources.DotNetSdkVersionsCaption; }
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
            get { return Resources.DotNetSdkVersionsDoc; }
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
                    // Only this location is checked, e.g. C:\Program Files\dotnet\dotnet.exe on a
                    // typical system, so an installation anywhere else is reported as missing.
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
                    startInfo.UseShellExecute = true;
                    startInfo.FileName = dotNetTool;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.Arguments = "--list-sdks";
                    startInfo.RedirectStandardOutput = true;
                    // This final false overrides the earlier true; redirecting standard output
                    // only works with shell execution off.
                    startInfo.UseShellExecute = false;
                    int exitCode = 0;
                    using (Process cmdline = Process.Start(startInfo))
                    {
                        // When no process object is returned, the display text keeps its null
                        // value and exitCode stays 0, so no log entry is written.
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
                        // The entry is logged under the CmContainer type rather than this class.
                        SessionManagerLogging.WriteInfoLogEntry(typeof(torneTec.SessionManager.Licensing.CmContainer), $"An error occurred while trying to get information about installed .NET SDKs. The tool 'dotnet.exe' returned with exit code '{exitCode}'.", nameof(CollectNow));
                    }

                    isCollected = true;

                }
            }
            catch (Exception ex)
            {
                SessionManagerLogging.WriteExceptionLogEntry(GetType(), true, ex, nameof(CollectNow));
            }
        }
        #endregion
    }
}
