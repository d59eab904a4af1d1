namespace torneTec.SupportManager.InformationProvider.InstallationSettings
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;

    /// <summary>
    /// Gathers files with recent timestamp.
    /// </summary>
    internal class RecentSetupLogFiles : SetupLogFiles
    {
        /// <summary>
        /// Summary how far in time back we travel
        /// </summary>
        private DateTime oneWeekAgo;

        /// <summary>
        /// List of installation set GUID strings.
        /// </summary>
        private List<string> installationSetGuids = new List<string>();

        /// <summary>
        /// Initializes a new instance of the RecentSetupLogFiles class.
        /// </summary>
        /// <param name="supportManager">The SupportManager instance.</param>
        internal RecentSetupLogFiles(SupportManager supportManager)
        {
            // Used to distinguish recent files here.
            this.oneWeekAgo = DateTime.UtcNow.AddDays(-7);

            // GUIDs are stored uppercase so the later case-sensitive Contains check behaves
            // case-insensitively against the uppercased path.
            foreach (var setup in supportManager.InstallationSets)
            {
                // A null GUID would throw here and fail construction.
                this.installationSetGuids.Add(setup.GUID.ToUpperInvariant());
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            get { return Properties.Resources.RecentSetupLogFilesCaption; }
        }

        /// <summary>
        /// Gets the documentation for this component's use.
        /// </summary>
        public override string Documentation
        {
            get { return Properties.Resources.RecentSetupLogFilesDoc; }
        }

        /// <summary>
        /// Filters File information for relevant files: Only recent files related to one of the
        /// given installation sets will be returned.
        /// </summary>
        /// <param name="fileInfo">File or folder information.</param>
        /// <returns>True if relevant file.</returns>
        private bool FilterRelevantFiles(FileInfo fileInfo)
        {
            bool result = true;

            // Is this files too old
            if (fileInfo.LastWriteTimeUtc < this.oneWeekAgo)
            {
                result = false;
            }

            if (result)
            {
                // The GUID may appear anywhere in the full path, in a folder name or in the file
                // name.
                var fullPath = fileInfo.FullName.ToUpperInvariant();

                // Check if this file is recent and related to some installation set
                result = this.installationSetGuids.Any(x => fullPath.Contains(x));
            }

            return result;
        }

        /// <summary>
        /// Gets a delegate to filter files.
        /// </summary>
        protected override Func<FileInfo, bool> FileFilter
        {
            get { return FilterRelevantFiles; }
        }
    }
}
