namespace BrilaDex.GUI.ViewModels
{
    using System.Collections.Generic;
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    /// <summary>
    /// ViewModel for the recent files dialog.
    /// </summary>
    public partial class RecentFilesViewModel : ViewModelBase
    {
        #region Fields
        private LinkedList<string> recentFileList;
        private string selectedFile;
        private bool? dialogResult;
        private ICommand recentFileLoad;
        private ICommand recentFileCloseCommand;
        #endregion

        /// <summary>
        /// Gets or sets a value for holding the recent file list
        /// </summary>
        public LinkedList<string> RecentFileList
        {
            get
            {
                return this.recentFileList;
            }

            set
            {
                this.recentFileList = value;
                this.RaisePropertyChanged("RecentFileList");
            }
        }

        /// <summary>
        /// Gets or sets a value for holding the selected file
        /// </summary>
        public string SelectedFile
        {
            get
            {
                return this.selectedFile;
            }

            set
            {
                if (this.selectedFile != value)
                {
                    this.selectedFile = value;
                    this.RaisePropertyChanged("SelectedFile");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for holding the dialog result
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return this.dialogResult;
            }

            set
            {
                this.dialogResult = value;
                this.RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// Gets command that is invoked when user open the selected file.
        /// </summary>
        public ICommand RecentFileLoadCommand
        {
            get
            {
                return this.recentFileLoad ?? (this.recentFileLoad =
                    new RelayCommand(
                        () => this.DialogCommand(),
                        () => !string.IsNullOrEmpty(this.SelectedFile)));
            }
        }

        /// <summary>
        /// Gets command that is invoked when user close the dialog.
        /// </summary>
        public ICommand RecentFileCloseCommand
        {
            get
            {
                return this.recentFileCloseCommand ?? (this.recentFileCloseCommand =
                    new RelayCommand(() => this.CloseCommand()));
            }
        }

        private void DialogCommand()
        {
            this.DialogResult = true;
        }

        private void CloseCommand()
        {
            this.DialogResult = false;
        }
    }
}
