/*
 * Keeps plasma-specific GUI state, the current THC mode, in an MVVM Light view model that notifies
 * bindings on change. Outside the designer, construction sets the mode to Manual and fetches
 * ClientVisualState, ConfigurationDataViewModel and PmControls from the default SimpleIoc
 * container, so those must be registered first.
 */
namespace BrilaDex.GUI.Plasma.ViewModels
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Core;

    using CommonServiceLocator;

    using GalaSoft.MvvmLight;
    using Enumerations;
    using BrilaDex.GUI.ViewModels;

    public class PlasmaClientVisualState : ViewModelBase
    {
        #region fields

        private ClientVisualState _clientVisualState;
        private ConfigurationDataViewModel _configDataViewModel;
        private PmControls _pmControls;
        private THCMode _currentTHCMode;

        #endregion

        #region properties

        public THCMode CurrentTHCMode
        {
            get
            {
                return _currentTHCMode;
            }
            set
            {
                // Equal values return early, so reassigning the same mode raises no
                // PropertyChanged.
                if (Equals(_currentTHCMode, value))
                    return;

                _currentTHCMode = value;

                RaisePropertyChanged(() => CurrentTHCMode);
            }
        }

        #endregion

        #region constructor

        public PlasmaClientVisualState()
        {
            // Design-time construction skips Initialize, leaving the mode at its default and the
            // three references null.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Initialize();
            }
        }

        #endregion

        #region methods

        private void Initialize()
        {
            // Set on the field, not the property, so construction raises no change notification.
            _currentTHCMode = THCMode.Manual;

            _clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _configDataViewModel = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();

            InitializeCommands();
        }

        private void InitializeCommands()
        {
        }

        internal void OnSetTHCModeChanged()
        {
        }

        #endregion
    }
}
