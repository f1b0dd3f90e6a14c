/*
 * Holds the bindable properties of the settings window: gestures, language, display choices, motor
 * values, editor path, server search fields, G-code init string, hardware pins and change flags.
 * Many setters copy the new value into ClientSettingsLocalCopy when that copy exists. Several
 * setters raise PropertyChanged only while KernelAccessor.SettingsAreOpen, so a value assigned
 * while the window is closed updates the field without notifying bindings. MotorSettingsUpdated
 * and IsChanged are linked: changing the hardware flag marks the whole view model as changed, and
 * clearing IsChanged also clears the hardware flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Messaging;
using System.Globalization;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using System.Collections.Generic;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// ViewModel for settings window
    /// </summary>
    public partial class ConfigurationDataViewModel : GalaSoft.MvvmLight.ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        
        #region Properties

        public RangeEnabledObservableCollection<GestureInfo> Gestures
        {
            get { return _gestures; }
            // There is no equality check, so assigning the same collection again still raises a
            // notification, under the caller's property name.
            set { _gestures = value;  RaisePropertyChanged();}
        }

        private ICollectionView _gesturesView;
        public ICollectionView GesturesView
        {
            get { return _gesturesView; }
            set
            {
                // A null assignment is ignored, so bindings keep the previous view instead of
                // losing their source.
                if (value == null) return;
                _gesturesView = value;
                RaisePropertyChanged("GesturesView");
            }
        }

        private GestureInfo _selectedGesture;

        public GestureInfo SelectedGesture
        {
            get { return _selectedGesture; }
            set
            {
                // Null is ignored, so clearing the selection from the UI keeps the last gesture
                // and its edit target.
                if (value == null) return;
                if (_selectedGesture == value) return;

                _selectedGesture = value;
                // Selecting a gesture also caches its GestureToEdit, so later edits go to that
                // object without going back through SelectedGesture.
                _gestureToEdit = value.GestureToEdit;
                RaisePropertyChanged("SelectedGesture");
            }
        }

        /// <summary>
        /// Currently used program language
        /// </summary>
        public CultureInfo Language
        {
            get { return _language;}
            set
            {
                if (value == null) return;
                // Equals is called on the current value, so _language must already hold a culture
                // before the first assignment.
                if (_language.Equals(value)) return;
                _language = value;
                // Language raises no PropertyChanged. The change reaches the settings copy only if
                // that copy exists.
                if (ClientSettingsLocalCopy != null)
                {
                    ClientSettingsLocalCopy.System.DefaultLanguage = value;
                    // Passes the stored default language, converted to a string, to
                    // PMExceptionHandler at Low level.
                    PMExceptionHandler.Handle("" + ClientSettingsLocalCopy.System.DefaultLanguage, PMExceptionHandler.Level.Low, "");
                }
            }
        }

        public Dictionary<CultureInfo, string> AllLanguages
        {
            get { return _allLanguages; }
            set { _allLanguages = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Exposes the field directly and has no setter, so this property never raises a change
        /// notification.
        /// </summary>
        public List<DistanceUnitsModel> DistanceUnitsModels => distanceUnitsModels;

        public List<TabStripPlacementVariant> TabPlacementVariants
        {
            get { return _tabPlacementVariants; }
            set { _tabPlacementVariants = value; RaisePropertyChanged();}
        }

        public List<VisualizationQualityVariant> VisualizationQualityVariants
        {
            get { return _visQualityVariants; }
            set { _visQualityVariants = value; RaisePropertyChanged(); }
        }

        private bool _showProEditionFeatures;
        public bool ProEditionFeaturesVisible
        {
            get { return _showProEditionFeatures; }
            set
            {
                // Repeating the current value returns early, which avoids a redundant write to the
                // settings copy and a redundant notification.
                if (_showProEditionFeatures == value) return;
                _showProEditionFeatures = value;
                if (ClientSettingsLocalCopy != null)
                    ClientSettingsLocalCopy.Visual.ShowProFeatures = value;
                RaisePropertyChanged("ProEditionFeaturesVisible");
            }
        }


        public double TempStepsPer
        {
            get { return _spmTmp; }
            set
            {
                _spmTmp = value;
                // Both temporary values notify "StepsPerMillimeter" rather than their own names.
                // Any binding on that name refreshes when either value changes.
                RaisePropertyChanged("StepsPerMillimeter");
            }
        }

        public double TempVelocity
        {
            get { return _velTmp; }
            set
            {
                _velTmp = value;
                RaisePropertyChanged("StepsPerMillimeter");
            }
        }

        public double StepsFrequency
        {
            get { return _stepsFreq; }
            internal set
            {
                _stepsFreq = value;
                // The setter is internal, and it notifies only while the settings window is open.
                if (KernelAccessor.SettingsAreOpen)
                    RaisePropertyChanged("StepsPerMillimeter");
            }
        }

        public string EditorPath
        {
            get { return _editorPath; }
            set
            {
                _editorPath = value;
                // IsChanged is set before the open-window check, so an assignment made while the
                // window is closed still flags changes. In that case it skips the copy and the
                // notification.
                IsChanged = true;
                if (!KernelAccessor.SettingsAreOpen) return;
                if (ClientSettingsLocalCopy != null)
                    ClientSettingsLocalCopy.File.EditorPath = value;
                RaisePropertyChanged("EditorPath");
            }
        }

        public string SrvIpToFind
        {
            get { return _srvIpToFind; }
            set
            {
                // The equality guard keeps repeated typing of the same address from causing
                // notifications.
                if (_srvIpToFind == value) return;
                _srvIpToFind = value;
                if (KernelAccessor.SettingsAreOpen)
                    RaisePropertyChanged();
            }
        }

        public int SrvPortToFind
        {
            get { return _srvPort; }
            set
            {
                if (_srvPort == value) return;
                _srvPort = value;
                if (KernelAccessor.SettingsAreOpen)
                    RaisePropertyChanged("SrvPortToFind");
            }
        }

        public ObservableCollection<InitStringParam> GCodeInitStringParams
        {
            get { return _initStringParams; }
            set
            {
                _initStringParams = value;
                RaisePropertyChanged();
            }
        }

        public string GCodeInitString
        {
            get { return _gCodeInitString; }
            set
            {
                _gCodeInitString = value;

                // Unlike SrvIpToFind, this setter has no equality guard, so each assignment made
                // while the window is open notifies.
                if (KernelAccessor.SettingsAreOpen)
                    RaisePropertyChanged();
            }
        }

        public RangeEnabledObservableCollection<HardwarePin> HardwarePins
        {
            get { return _hardwarePins; }
            set
            {
                _hardwarePins = value;
                RaisePropertyChanged();
            }
        }

        public List<CollectionViewEntity> HardwarePinsSpindleViews
        {
            get { return _spindleViews; }
            set
            {
                // Null is ignored here as well, so the spindle views can be replaced but never
                // cleared through this setter.
                if (value != null)
                {
                    _spindleViews = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Both view lists are read-only properties, so replacing them raises no notification from
        /// this class.
        /// </summary>
        public List<List<CollectionViewEntity>> HardwarePinsMotorViews => _motorsViews;

        public List<List<CollectionViewEntity>> HardwarePinsPinoutViews => _pinoutViews;

        /// <summary>
        /// Represents that Hardware settings has been changed.
        /// </summary>
        public bool MotorSettingsUpdated
        {
            get { return _hardwareSettingsChanged; }
            set
            {
                // A change in either direction sets IsChanged to true before notifying. For
                // example, going from true to false still marks the model as changed.
                if (_hardwareSettingsChanged == value) return;
                _hardwareSettingsChanged = value;
                IsChanged = true;
                RaisePropertyChanged();
            }
        }

        public bool IsChanged
        {
            get { return _changed; }
            set
            {
                if (_changed == value) return;

                _changed = value;

                // Clearing IsChanged resets the hardware flag through its field rather than
                // through MotorSettingsUpdated. That setter would set IsChanged back to true, and
                // this path also raises no notification for MotorSettingsUpdated.
                if (!_changed) _hardwareSettingsChanged = false;

                // While the settings window is closed, IsChanged changes without notifying
                // bindings.
                if (KernelAccessor.SettingsAreOpen)
                    RaisePropertyChanged();
            }
        }

        #endregion
    }
}
