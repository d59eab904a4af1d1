/*
 * Exposes the SupportManager's tree, user information and additional files to the wizard view and
 * carries its three commands. The constructor initializes the manager with the session manager, so
 * the tree exists before any binding reads it. Choosing an item reads its text once and copies the
 * wrapper's last error alongside. The text is not read again while the same item stays chosen.
 * Adding a file and saving both open dialogs in the last used folder, which is stored in the
 * application settings after each successful choice or save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Mvvm;
using torneTec.SessionManager.Interfaces;
using torneTec.SupportManager.Interfaces;
using torneTec.SupportManager.Logging;
using torneTec.SupportManager.Misc;
using torneTec.SupportManager.Properties;

namespace torneTec.SupportManager.ViewModels
{
    /// <summary>
    /// View model of the support wizard: the selection of support information, the chosen item's
    /// text, the user information, additional files, and saving.
    /// </summary>
    public class SupportWizardViewModel : BindableBase
    {
        private readonly SupportManager supportManager;
        private ISupportInformationWrapper selectedInformation;
        private string selectedDisplayRepresentation;
        private string selectedDisplayRepresentationError;

        public SupportWizardViewModel(SupportManager supportManager, ISessionManager sessionManager)
        {
            this.supportManager = supportManager;
            // InformationGroups is empty until this call has built the group, so it has to come
            // before any binding reads it.
            this.supportManager.Initialize(sessionManager);
            this.AddFileCommand = new DelegateCommand(this.AddFile);
            this.SelectBasicInformationCommand = new DelegateCommand(this.SelectBasicInformation);
            this.SaveCommand = new DelegateCommand(this.Save);
        }

        public IEnumerable<ISupportInformationGroup> InformationGroups
        {
            get { return this.supportManager.InformationGroups; }
        }

        public IUserInformation UserInformation
        {
            get { return this.supportManager.UserInformation; }
        }

        public IList<string> AdditionalFiles
        {
            get { return this.supportManager.AdditionalFiles; }
        }

        /// <summary>
        /// Gets or sets the chosen item; choosing one reads its text and error.
        /// </summary>
        public ISupportInformationWrapper SelectedInformation
        {
            get
            {
                return this.selectedInformation;
            }

            set
            {
                // SetProperty returns false when the same item is chosen again, so nothing is
                // re-read.
                if (this.SetProperty(ref this.selectedInformation, value))
                {
                    // The text is read first because reading it is what stores a failure message.
                    // The error read next therefore reflects this read or an earlier failure of
                    // the same item.
                    this.SelectedDisplayRepresentation = value == null ? null : value.DisplayRepresentation;
                    this.SelectedDisplayRepresentationError = value == null ? null : value.LastDisplayRepresentationError;
                }
            }
        }

        public string SelectedDisplayRepresentation
        {
            get { return this.selectedDisplayRepresentation; }
            // Only SelectedInformation sets this. SetProperty raises the change for the view.
            private set { this.SetProperty(ref this.selectedDisplayRepresentation, value); }
        }

        public string SelectedDisplayRepresentationError
        {
            get { return this.selectedDisplayRepresentationError; }
            private set { this.SetProperty(ref this.selectedDisplayRepresentationError, value); }
        }

        public DelegateCommand AddFileCommand { get; private set; }

        public DelegateCommand SelectBasicInformationCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        private void AddFile()
        {
            var dialog = new OpenFileDialog { InitialDirectory = Settings.Default.LastAddFileSupportInfoPath };
            if (dialog.ShowDialog() == true)
            {
                // The list accepts the same file twice. SaveInformation stores repeated paths only
                // once.
                this.AdditionalFiles.Add(dialog.FileName);
                // Only the folder is remembered, as the next dialog's start.
                Settings.Default.LastAddFileSupportInfoPath = Path.GetDirectoryName(dialog.FileName);
                Settings.Default.Save();
            }
        }

        private void SelectBasicInformation()
        {
            // The basic selection is applied again to every group through the same call Initialize
            // uses.
            foreach (var group in this.InformationGroups)
            {
                group.SelectBasicInformation();
            }
        }

        private void Save()
        {
            var dialog = new SaveFileDialog
            {
                InitialDirectory = Settings.Default.LastSupportInfoPath,
                DefaultExt = ".zip",
                Filter = "ZIP (*.zip)|*.zip",
            };
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    // The settings are updated only after SaveInformation returns. A failed save
                    // leaves the last folder unchanged and shows the exception's message instead.
                    this.supportManager.SaveInformation(dialog.FileName);
                    Settings.Default.LastSupportInfoPath = Path.GetDirectoryName(dialog.FileName);
                    Settings.Default.Save();
                    MessageHandler.WriteToLogAndDisplay(string.Format(Resources.SupportInformationSavedMessage, dialog.FileName), Resources.SupportInformationGroupCaption, MessageBoxButton.OK, MessageBoxImage.Information, false);
                }
                catch (Exception ex)
                {
                    // Any exception from SaveInformation lands here, including ones that
                    // SaveInformation does not catch per file.
                    MessageHandler.WriteToLogAndDisplay(string.Format(Resources.SupportInformationNotSavedMessage, ex.Message), Resources.SupportInformationGroupCaption, MessageBoxButton.OK, MessageBoxImage.Error, true);
                }
            }
        }
    }
}
