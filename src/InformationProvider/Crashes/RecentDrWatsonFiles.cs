using System;
using System.IO;

namespace torneTec.SupportManager.InformationProvider.Crashes
{
    /// <summary>
    /// Contains the recently created and changed Dr.Watson files.
    /// </summary>
    internal class RecentDrWatsonFiles : DrWatsonFile
    {
        /// <summary>
        /// Cutoff fixed once at construction, in UTC; an instance kept alive for days keeps the
        /// original cutoff.
        /// </summary>
        private DateTime oneWeekAgo;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentDrWatsonFiles"/> class.
        /// </summary>
        internal RecentDrWatsonFiles()
        {
            // Example: created at 10:00 UTC on day 8, the cutoff is 10:00 UTC on day 1.
            this.oneWeekAgo = DateTime.UtcNow.AddDays(-7);
        }


        /// <summary>
        /// Gets the documentation for the support information.
        /// </summary>
        public override string Documentation
        {
            get
            {
                return Properties.Resources.RecentDrWatsonFilesDoc;
            }
        }

        /// <summary>
        /// Filters the recent files.
        /// </summary>
        /// <param name="fileInfo">The file information.</param>
        /// <returns>True if that file has to be returned; otherwise, false.</returns>
        private bool FilterRecentFiles(FileInfo fileInfo)
        {
            bool returnValue = true;
            
            // Compared in UTC so time zone and daylight saving changes do not shift the seven-day
            // window.
            DateTime lastWrite = fileInfo.LastWriteTimeUtc;
            
            // Files written exactly at the cutoff are kept; only strictly older ones are dropped.
            if (lastWrite < this.oneWeekAgo)
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// An optional file filter.
        /// </summary>
        protected override Func<FileInfo, bool> FileFilter
        {
            get
            {
                return this.FilterRecentFiles;
            }
        }


    }
}
