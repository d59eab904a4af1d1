using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// Support information that searches files in root folders when it is collected and lists
    /// them; with HasAdditionalFiles the files are added to the support file.
    /// </summary>
    internal abstract class LazyFilesSupportInformation : BaseSupportInformation, ICollectSupportInformation
    {
        private List<string> foundFiles;

        protected abstract string[] RootFolders { get; }

        protected abstract string[] SearchPatterns { get; }

        protected abstract bool SearchRecursively { get; }

        /// <summary>
        /// Gets a filter for the found files; null keeps every file.
        /// </summary>
        protected virtual Func<FileInfo, bool> FileFilter
        {
            get { return null; }
        }

        protected bool HasAdditionalFiles { get; set; }

        /// <summary>
        /// Gets the found files, searching first when that has not been done.
        /// </summary>
        protected IEnumerable<string> FoundFiles
        {
            get
            {
                if (!this.IsCollected)
                {
                    this.CollectNow();
                }

                return this.foundFiles;
            }
        }

        public bool IsCollected
        {
            get { return this.foundFiles != null; }
        }

        public void CollectNow()
        {
            var files = new List<string>();
            foreach (var rootFolder in this.RootFolders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
            {
                this.Search(new DirectoryInfo(rootFolder), files);
            }

            this.foundFiles = files;
        }

        public override string DisplayRepresentation
        {
            get { return string.Join(Environment.NewLine, this.FoundFiles); }
        }

        public override IEnumerable<string> Files
        {
            get { return this.HasAdditionalFiles ? this.FoundFiles : base.Files; }
        }

        /// <summary>
        /// Adds the folder's matching files; a folder that can't be read is logged and skipped.
        /// </summary>
        private void Search(DirectoryInfo folder, List<string> files)
        {
            try
            {
                foreach (var pattern in this.SearchPatterns)
                {
                    foreach (var file in folder.GetFiles(pattern))
                    {
                        if ((this.FileFilter == null || this.FileFilter(file)) && !files.Contains(file.FullName))
                        {
                            files.Add(file.FullName);
                        }
                    }
                }

                if (this.SearchRecursively)
                {
                    foreach (var subFolder in folder.GetDirectories())
                    {
                        this.Search(subFolder, files);
                    }
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), false, ex, "CollectNow");
            }
        }
    }
}
