/*
 * Builds the paths of the torneTec folders under the machine-wide and the per-user application
 * data folders. Each read recomputes the path. Reading a path only combines strings and does not
 * create the folder.
 */
using System;
using System.IO;

namespace torneTec.SupportManager.Services
{
    /// <summary>
    /// The torneTec folders under the special folders.
    /// </summary>
    internal static class Paths
    {
        internal static class CommonApplicationData
        {
            internal static string Tornetec
            {
                // The folder name is appended to whatever Environment.GetFolderPath reports on
                // this machine.
                get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "torneTec"); }
            }
        }

        internal static class LocalApplicationData
        {
            internal static string Tornetec
            {
                get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "torneTec"); }
            }
        }
    }
}
