/*
 * Backs a plugin settings dialog in which each command is created lazily as a RelayCommand that
 * runs a private handler. RegisterChanges sets a pending-change flag. OK ends the dialog with true
 * only when that flag is set, and Cancel always ends it with false. Apply clears the flag and asks
 * the main window view model to apply plugin state without closing the dialog. Install shows a
 * file picker for .plug files with localized descriptions and passes the chosen path to the same
 * view model, so staticRef must be set before Apply or Install runs.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Win32;
using BrilaDex.GUI.Core;
using System.Text;
using System.Windows.Input;

namespace BrilaDex.GUI.ViewModels
{
    public partial class PluginControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Stays null until OK or Cancel assigns true or false.
        /// </summary>
        private bool? dialogResultField;
        private bool pluginChangedField;
        private MainWindowViewModel staticRef;
        private ClientVisualState currentState;

        private ICommand pluginsOKCommand;
        private ICommand pluginsCancelCommand;
        private ICommand pluginsApplyCommand;
        private ICommand pluginInstallCommand;
        private ICommand pluginRemoveCommand;
        private ICommand registerChangesCommand;

        public bool? DialogResult
        {
            get
            {
                return this.dialogResultField;
            }
            set
            {
                // Notifies only on a real change, so assigning the same result twice raises one
                // notification.
                if ((this.dialogResultField != value))
                {
                    this.dialogResultField = value;
                    this.RaisePropertyChanged("DialogResult");
                }
            }
        }

        /// <summary>
        /// Set by RegisterChanges and cleared by OK, Cancel and Apply.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return this.pluginChangedField;
            }
            set
            {
                if ((this.pluginChangedField != value))
                {
                    this.pluginChangedField = value;
                    // The notification goes out under the name CanRunCommand, so bindings to that
                    // name re-read after each flip.
                    this.RaisePropertyChanged("CanRunCommand");
                }
            }
        }

        public ICommand PluginsOKCommand
        {
            get
            {
                // The ?? stores the command on first read, so every later read returns the same
                // instance.
                return this.pluginsOKCommand ?? (this.pluginsOKCommand = new RelayCommand(() => PluginsOKCommand_Execute()));
            }
        }

        public ICommand PluginsCancelCommand
        {
            get
            {
                return this.pluginsCancelCommand ?? (this.pluginsCancelCommand = new RelayCommand(() => PluginsCancelCommand_Execute()));
            }
        }

        public ICommand PluginsApplyCommand
        {
            get
            {
                return this.pluginsApplyCommand ?? (this.pluginsApplyCommand = new RelayCommand(() => PluginsApplyCommand_Execute()));
            }
        }

        public ICommand PluginInstallCommand
        {
            get
            {
                return this.pluginInstallCommand ?? (this.pluginInstallCommand = new RelayCommand(() => PluginInstallCommand_Execute()));
            }
        }

        public ICommand PluginRemoveCommand
        {
            get
            {
                return this.pluginRemoveCommand ?? (this.pluginRemoveCommand = new RelayCommand(() => PluginRemoveCommand_Execute()));
            }
        }

        public ICommand RegisterChangesCommand
        {
            get
            {
                return this.registerChangesCommand ?? (this.registerChangesCommand = new RelayCommand(() => RegisterChangesCommand_Execute()));
            }
        }

        private void RegisterChangesCommand_Execute()
        {
            this.IsChanged = true;
        }

        /// <summary>
        /// For example, RegisterChanges followed by OK yields DialogResult true, while OK with
        /// nothing changed since the dialog opened or since the last Apply yields false.
        /// </summary>
        private void PluginsOKCommand_Execute()
        {
            if (this.IsChanged)
            {
                // The flag is cleared in both branches, so the dialog ends with no pending change
                // whichever result is set.
                this.IsChanged = false;
                this.DialogResult = true;
                return;
            }
            this.IsChanged = false;
            this.DialogResult = false;
        }

        private void PluginsCancelCommand_Execute()
        {
            this.IsChanged = false;
            this.DialogResult = false;
        }

        private void PluginsApplyCommand_Execute()
        {
            // Only the flag is reset here, and DialogResult is left untouched, so the dialog stays
            // open.
            this.IsChanged = false;
            this.staticRef.ApplyPluginsState();
        }

        private void PluginRemoveCommand_Execute()
        {
        }

        private void PluginInstallCommand_Execute()
        {
            #region Open file and extract plugin
            var dlg = new OpenFileDialog();
            dlg.DefaultExt = ".plug";
            dlg.Filter = GetFilterText();

            // Show open file dialog box
            var result = dlg.ShowDialog();

            // Process open file dialog box results
            if ((result == true) && (dlg.FileName != string.Empty))
            {
                 // Reached only when the picker returned true with a non-empty path, so cancelling
                 // the picker does nothing.
                 this.staticRef.PluginInstallRequested(dlg.FileName);
            }
            #endregion
        }

        private string GetFilterText()
        {
            // Gets the localized strings from the LocalizationManager instance registered in
            // SimpleIoc.
            var res = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            var filter = new StringBuilder(res[ResourceKeys.PluginFilesDescription] as string);
            // The filter is the first description, then the .plug pattern, then the second
            // description. Any entry that is not a string becomes null through as, and the
            // StringBuilder constructor and Append treat null as empty.
            filter.Append("(*.plug)|*.plug");
            filter.Append(res[ResourceKeys.UnpluggedFilesDescription] as string);
            return filter.ToString();
        }
    }
}
