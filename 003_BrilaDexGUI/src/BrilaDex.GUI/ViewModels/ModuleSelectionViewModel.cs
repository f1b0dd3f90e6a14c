#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Models;

#endregion

namespace BrilaDex.GUI.ViewModels
{
    public class ModuleSelectionViewModel : ViewModelBase
    {
        #region Fields

        private readonly PmControls _pmControls;
        private readonly ThemeManager _themeManager;
        private List<ModuleContext> _moduleList;
        private ModuleContext _currentModule;
        private List<ThemeEntity> _themes;
        private bool? _dialogResult;
        private bool _btnOkEnabled;
        private bool _isDefaultModuleFound;
        private ICommand _btnOkClickCommand;
        private ICommand _currentThemeChangedCommand;

        #endregion

        #region Properties

        #region [Public Properties]

        /// <summary>
        /// Specifies that default module entry is found in the given module entries
        /// </summary>
        public bool IsDefaultModuleFound
        {
            get { return _isDefaultModuleFound; }
            set { _isDefaultModuleFound = value; }
        }

        /// <summary>
        /// List of available themes
        /// </summary>
        public List<ThemeEntity> Themes
        {
            get { return _themes; }
            set
            {
                _themes = value;
                RaisePropertyChanged(() => Themes);
            }
        }

        /// <summary>
        /// Applied theme
        /// </summary>
        public ThemeEntity CurrentTheme
        {
            get { return _themeManager.CurrentTheme; }
        }

        public bool IsDefaultModuleSet
        {
            get { return _pmControls.ClientSettings.System.IsDefaultModuleSet; }
            set
            {
                //if property value not same to previous value then update it in setting. 
                if (_pmControls.ClientSettings.System.IsDefaultModuleSet != value)
                {
                    RaisePropertyChanged("IsDefaultModuleSet");
                    _pmControls.ClientSettings.System.IsDefaultModuleSet = value;
                    //update default module name when checkbox is on.
                    if (value)
                    {
                        _pmControls.ClientSettings.System.DefaultModuleName = GetModuleName(SelectedModule);
                    }
                }
                this.RaisePropertyChanged("IsDefaultModuleSet");
            }
        }

        /// <summary>
        /// Selected module.
        /// </summary>
        public ModuleContext SelectedModule
        {
            get { return _currentModule; }
            set
            {
                if (IsDefaultModuleFound)
                {
                    _currentModule = value;
                    IsDefaultModuleSet = true;
                    IsDefaultModuleFound = false;
                    RaisePropertyChanged(() => SelectedModule);
                    return;
                }

                if (_currentModule == value)
                {
                    return;
                }

                if (value == null)
                {
                    BtnOkEnabled = false;
                    return;
                }

                _currentModule = value;

                if (IsDefaultModuleSet)
                {
                    _pmControls.ClientSettings.System.DefaultModuleName = GetModuleName(_currentModule);
                }
                BtnOkEnabled = true;
                RaisePropertyChanged(() => SelectedModule);
            }
        }

        /// <summary>
        /// List of available modules.
        /// </summary>
        public List<ModuleContext> ModuleList
        {
            get
            {
                return _moduleList;
            }
            set
            {
                if (value != null && _moduleList != value)
                {
                    _moduleList = value;
                    RaisePropertyChanged(() => ModuleList);
                }
            }
        }

        /// <summary>
        /// Specifies that whether the call is successfull or not
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        /// <summary>
        /// Specifies that the 'OK' button is enabled
        /// </summary>
        public bool BtnOkEnabled
        {
            get { return _btnOkEnabled; }
            set
            {
                _btnOkEnabled = value;
                RaisePropertyChanged("BtnOkEnabled");
            }
        }

        /// <summary>
        /// Called on Ok button click
        /// </summary>
        public ICommand SelectModuleCommand
        {
            get { return _btnOkClickCommand ?? (_btnOkClickCommand = new RelayCommand<object>(SelectModule, CanSelectModule)); }
        }

        /// <summary>
        /// Raised when current theme is changed
        /// </summary>
        public ICommand CurrentThemeChangedCommand
        {
            get { return _currentThemeChangedCommand ?? (_currentThemeChangedCommand = new RelayCommand<SelectionChangedEventArgs>(currentTheme_Changed)); }
        }

        #endregion
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the ModuleSelectionViewModel class.
        /// </summary>
        /// <param name="moduleList">Available modules</param>
        public ModuleSelectionViewModel(List<ModuleContext> moduleList)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Get Theme manager instance
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _themeManager = SimpleIoc.Default.GetInstance<ThemeManager>();

            InitializeData(moduleList);
        } 
        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize data
        /// </summary>
        /// <param name="moduleList">Available modules for selection</param>
        #region InitializeData

        private void InitializeData(List<ModuleContext> moduleList)
        {
            //Avail options list            
            this._moduleList = moduleList;

            //Select the current module
            if (moduleList != null && this._moduleList.Count > 0)
            {
                this.SelectedModule = GetModuleToBeDisplayed(_pmControls.ClientSettings.System.DefaultModuleName, moduleList);
                this.Themes = this._themeManager.AvailableThemes;
                this.BtnOkEnabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Select module
        /// </summary>
        /// <param name="parameter">Mouse event args</param>
        #region SelectModule

        private void SelectModule(object parameter)
        {
            MouseButtonEventArgs mouseEventArgs = parameter as MouseButtonEventArgs;

            if (mouseEventArgs != null)
            {
                if (!(mouseEventArgs.MouseDevice.Captured is ListBox))
                {
                    return;
                }
                DialogResult = true;
            }

            if (mouseEventArgs == null)
            {
                DialogResult = true;
            }
        }
        #endregion

        /// <summary>
        /// Invoked when theme is changed;
        /// </summary>
        /// <param name="eventArgs">Event args</param>
        #region currentTheme_Changed

        private void currentTheme_Changed(SelectionChangedEventArgs eventArgs)
        {
            this._themeManager.ApplyTheme(eventArgs.AddedItems[0] as ThemeEntity);
        }
        #endregion

        /// <summary>
        /// Get module to be displayed
        /// </summary>
        /// <param name="defaultModuleName">Default module name</param>
        /// <param name="moduleList">Available modules</param>
        /// <returns>Default module if found else first module</returns>

        #region GetModuleToBeDisplayed
        private ModuleContext GetModuleToBeDisplayed(string defaultModuleName, IList<ModuleContext> moduleList)
        {
            var moduleToBeDisplayed = moduleList[0];

            string[] moduleNameTokens = defaultModuleName.Split(new[] { "#" }, System.StringSplitOptions.RemoveEmptyEntries);

            if (moduleNameTokens.Length != 2)
            {
                return moduleToBeDisplayed;
            }

            foreach (var moduleEntry in moduleList)
            {
                if (moduleEntry.UniqueID.Equals(moduleNameTokens[0]))
                {
                    this.IsDefaultModuleFound = true;
                    return moduleEntry;
                }
            }

            return moduleToBeDisplayed;

        }
        #endregion

        /// <summary>
        /// Get module name for json response. 
        /// </summary>
        /// <param name="module">Module object</param>
        /// <returns>String in the format of moduleId#Version</returns>
        #region GetModuleName
        private static string GetModuleName(object module)
        {
            if (module == null)
            {
                return string.Empty;
            }

            return ((ModuleContext)module).UniqueID + "#" + ((ModuleContext)module).Version;
        }

        #endregion

        /// <summary>
        /// Whether module can be selected or not 
        /// </summary>
        /// <param name="parameter">values</param>
        /// <returns>True if the module is not null else false</returns>
        #region CanSelectModule

        private bool CanSelectModule(object parameter)
        {
            return this.SelectedModule != null;
        }

        #endregion

        #endregion

    }

}
