using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace torneTec.SupportManager.InformationProvider.Crashes
{
    /// <summary>
    /// Contains the Dr.Watson files.
    /// </summary>
    internal class DrWatsonFile : LazyFilesSupportInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DrWatsonFile"/> class.
        /// </summary>
        internal DrWatsonFile()
        {
            // Support contains additional files.
            this.HasAdditionalFiles = true;
        }

        /// <summary>
        /// Gets the support category.
        /// </summary>
        public override SupportCategory Category
        {
            get
            {
                return SupportCategory.Crashes;
            }
        }

        /// <summary>
        /// Gets the display name for the support information.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.DrWatsonFileCaption;
            }
        }

        /// <summary>
        /// Gets the documentation for the support information.
        /// </summary>
        public override string Documentation
        {
            get
            {
                return Resources.DrWatsonFileDoc;
            }
        }

        /// <summary>
        /// Gets the search pattern.
        /// </summary>
        protected override string[] SearchPatterns
        {
            get
            {
                // Matches only log files whose names start with "drw", in every root folder and
                // its subfolders.
                return new string[] { "drw*.log" };
            }
        }

        /// <summary>
        /// Gets a value indicating whether the folders have to be search recursively.
        /// </summary>
        protected override bool SearchRecursively
        {
            get
            {
                // Search in subfolders.
                return true;
            }
        }

        /// <summary>
        /// Gets the root folders.
        /// </summary>
        protected override string[] RootFolders
        {
            get
            {
                // Registry value first, then ALLUSERSPROFILE, then SystemRoot; any of them may be
                // missing, so the array can be empty.
                List<string> rootFolders = new List<string>();
            
                // Get the log folder configured for Dr.Watson.
                string logFilePath = string.Empty;
                // A missing key yields null here instead of throwing, so machines without
                // Dr.Watson configured just skip this folder.
                RegistryKey drWatsonKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\DrWatson");
                if (drWatsonKey != null)
                {
                    // The cast assumes a string value; a value of another registry type would
                    // throw here.
                    logFilePath = (string)drWatsonKey.GetValue("LogFilePath");
                    if (!string.IsNullOrEmpty(logFilePath))
                    {
                        rootFolders.Add(logFilePath);
                    }
                }

                // All users profile folder
                string folder = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
                // Unset or empty variables are skipped so no empty root folder is searched.
                if (!string.IsNullOrEmpty(folder))
                {
                    rootFolders.Add(folder);
                }
                
                // get windows folder
                logFilePath = Environment.GetEnvironmentVariable("SystemRoot");
                if (!string.IsNullOrEmpty(logFilePath))
                {
                    rootFolders.Add(logFilePath);
                }

                // The list is copied to a fresh array on every read, so callers cannot change the
                // folder list through the result.
                string[] rootFolderArray = new string[rootFolders.Count];
                rootFolders.CopyTo(rootFolderArray);
                return rootFolderArray;
            }
        }

    }
}
