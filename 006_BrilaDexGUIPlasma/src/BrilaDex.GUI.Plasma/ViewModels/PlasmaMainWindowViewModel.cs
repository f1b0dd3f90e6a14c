/*
 * Serves as the view model for the plasma main window. It shows THC LED and button states that it
 * reads from a shared PmControls instance, and turns user actions into ControlAction events. When
 * a controls-updated notification arrives with a set of changed CompositeIDs, a lookup table turns
 * each ID into the property names to refresh. Preset selection is passed through to a
 * PresetViewModel taken from the IoC container, and that view model's PresetSelected event is
 * mirrored back into this class. The constructor must build its handler delegates before it
 * subscribes them, and it must build both lookup tables before it registers commands with the
 * KeyboardManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using CommonServiceLocator;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Plasma.Models;
using System.Windows.Interactivity;
using BrilaDex.GUI.Plasma.Views;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Helpers;

using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using System.Windows.Media.Animation;
using SharedConstants=BrilaDex.GUI.Shared.Constants.SharedConstants;
using BrilaDex.GUI.Constants;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// Publishes user actions through ControlActionDone and consumes change sets through
    /// ControlsUpdatedEventHandler. The getters hold no copy of control state; they read PmControls
    /// each time and rely on RaisePropertyChanged to make bindings read again.
    /// </summary>
    public class PlasmaMainWindowViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Public attributes

        /// <summary>
        /// Each argument pairs a control ID with a numeric value: 1 or 0 for buttons, or the new
        /// double for simulation feed and height.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        /// <summary>
        /// Returns the delegate stored in the constructor, so every caller gets the same instance
        /// and can use it to subscribe and later unsubscribe.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler {
			get {return _ControlsUpdatedEventHandler;}
		}
        /// <summary>
        /// Also returns the instance created once in the constructor; the constructor subscribes it
        /// to PresetViewModel.PresetSelected.
        /// </summary>
        public EventHandler<EventArgs<Preset>> PresetSelectedEventHandler {
			get {return _PresetSelectedEventHandler;}
		}
        #endregion

        #region Commands

        public ICommand OpenLibraryCommand
        {
            // Each command is created on first access and cached, so bindings and any other caller
            // share one RelayCommand instance.
            get { return _OpenLibraryCommand ?? (_OpenLibraryCommand = new RelayCommand(_OpenLibrary)); }
        }

        public ICommand SaveToCurrentPresetCommand
        {
            // The CanExecute delegate keeps this command disabled until a preset is selected on
            // the main window.
            get { return _SaveToCurrentPresetCommand ?? (_SaveToCurrentPresetCommand =
                                new RelayCommand(_ExecuteSaveToCurrentPreset, _CanExecuteSaveToCurrentPreset)); }
        }

        public ICommand SaveAsNewPresetCommand
        {
            get { return _SaveAsNewPresetCommand ?? (_SaveAsNewPresetCommand = new RelayCommand(_ExecuteSaveAsNewPreset)); }
        }

        public ICommand SetSimulationCommand
        {
            // The keyboard mapping table also reads this property, so key presses and the button
            // run the same command object.
            get { return _SetSimulationCommand ?? (_SetSimulationCommand = new RelayCommand(_SetSimulationOn)); }
        }

        public ICommand ShowThcSimulationWindowCommand
        {
            // Typed on FrameworkElement because the command parameter is the element the
            // simulation window should track.
            get { return _ShowThcSimulationWindowCommand ?? (_ShowThcSimulationWindowCommand = new RelayCommand<FrameworkElement>(_ShowThcSimulationWindow)); }

        }

        /// <summary>
        /// Gets the TorchUpPressedCommand command.
        /// </summary>
        public ICommand TorchUpPressedCommand
        {
            get { return _TorchUpPressedCommand ?? (_TorchUpPressedCommand = new RelayCommand(_TorchUpPressed)); }
        } 

        /// <summary>
        /// Gets the TorchUpReleasedCommand command.
        /// </summary>
        public ICommand TorchUpReleasedCommand
        {
            get { return _TorchUpReleasedCommand ?? (_TorchUpReleasedCommand = new RelayCommand(_TorchUpReleased)); }
        } 

        /// <summary>
        /// Gets the TorchDownPressedCommand command.
        /// </summary>
        public ICommand TorchDownPressedCommand
        {
            get { return _TorchDownPressedCommand ?? (_TorchDownPressedCommand = new RelayCommand(_TorchDownPressed)); }
        } 

        /// <summary>
        /// Gets the TorchDownReleasedCommand command.
        /// </summary>
        public ICommand TorchDownReleasedCommand
        {
            get { return _TorchDownReleasedCommand ?? (_TorchDownReleasedCommand = new RelayCommand(_TorchDownReleased)); }
        } 
        
        public ICommand SetMarkingCommand
        {
            // Also read by the keyboard mapping table, so the key binding and the button share
            // this command instance.
            get { return _SetMarkingCommand ?? (_SetMarkingCommand = new RelayCommand(_SetMarkingOn)); }
        } 

        #endregion

        #region View properties
        
        #region LED indicators
        /// <summary>
        /// Gets the ThcLedOnlineIsActive property.
        /// </summary>
        public bool ThcLedOnlineIsActive
        {
            // Each LED getter asks PmControls whether its ID is active; it is refreshed only when
            // that ID appears in a controls-updated set.
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCOnline); }
        }

        /// <summary>
        /// Gets the ThcLedThcPlcmOnlineIsActive property.
        /// </summary>
        public bool ThcLedThcPlcmOnlineIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCPLCMOnline); }
        } 

        /// <summary>
        /// Gets the ThcLedArcOkIsActive property.
        /// </summary>
        public bool ThcLedArcOkIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCArcOk); }
        }
        
        /// <summary>
        /// Gets the ThcLedTorchIsActive property.
        /// </summary>
        public bool ThcLedTorchIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCTorchOn); }
        }
        
        /// <summary>
        /// Gets the ThcLedPiercedIsActive property.
        /// </summary>
        public bool ThcLedPiercedIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCPierced); }
        }
        
        /// <summary>
        /// Gets the ThcLedMovingEnabledIsActive property.
        /// </summary>
        public bool ThcLedMovingEnabledIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCMoveEnable); }
        }

        /// <summary>
        /// Gets the ThcLedRegulationIsActive property.
        /// </summary>
        public bool ThcLedRegulationIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCRegEnable); }
        }

        /// <summary>
        /// Gets the ThcLedThcUp property.
        /// </summary>
        public bool ThcLedThcUp
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCUp); }
        }
        
        /// <summary>
        /// Gets the ThcLedThcDown property.
        /// </summary>
        public bool ThcLedThcDown
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedTHCDown); }
        }

        /// <summary>
        /// Sets and gets the ThcLedLockedRegIsActive property.
        /// </summary>
        public bool ThcLedLockedRegIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedThcLockedRegId); }
            // Stores nothing: assigning any value only tells bindings to read the getter again,
            // which still asks PmControls.
            set { RaisePropertyChanged("ThcLedLockedRegIsActive"); }
        } 

		/// <summary>
        /// Gets the ThcLedLockedFeedIsActive property.
        /// </summary>
        public bool ThcLedLockedFeedIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedThcLockedFeedId); }
        }

        /// <summary>
        /// Gets the ThcLedLockedVoltageIsActive property.
        /// </summary>
        public bool ThcLedLockedVoltageIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedThcLockedVoltageId); }
        }

        /// <summary>
        /// Gets the ThcLedLockedCodeIsActive property.
        /// </summary>
        public bool ThcLedLockedCodeIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedThcLockedCodeId); }
        }
        
        public bool ThcLedLockedBtnRegReleased
        {
            get
            {
            	// True only when the regulation-used button is not active and PmControls reports
            	// Available. Both that button's ID and the regulation-locked LED are refreshed by
            	// the same update entry.
            	return (!_PMControls.IsActive(PMID.PlasmaBtnSetRegulationUsedID) && _PMControls.Available);
            }
        }
        
        /// <summary>
        /// Gets the ThcLedLockedLimitsIsActive property.
        /// </summary>
        public bool ThcLedLockedLimitsIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedThcLockedLimitsId); }
        }

        public bool ThcLedRegDelayIsActive
        {
            get { return _PMControls.IsActive(PMID.PlasmaLedThcRegDelayId); }
        }
        #endregion

        #region THC simulation

        /// <summary>
        /// Gets the BtnSetSimulationEnabled property.
        /// </summary>
        public bool BtnSetSimulationEnabled
        {
            // Enabled-state getters use IsEnabled while state getters use IsActive, so one ID
            // drives two bound properties.
            get { return _PMControls.IsEnabled(PMID.BtnSetSimulationActiveID); }
        }

        /// <summary>
        /// Gets or sets the BtnSetSimulationState property.
        /// </summary>
        public bool BtnSetSimulationState
        {
            // The value shown always comes from PmControls. Writes from a two-way binding are
            // dropped, and the bound state changes only through RaisePropertyChanged for this
            // name.
            get { return _PMControls.IsActive(PMID.BtnSetSimulationActiveID); }
            set { }
        } 

        /// <summary>
        /// Gets or sets the IsThcSimulationWindowOpen property.
        /// </summary>
        public bool IsThcSimulationWindowOpen
        {
            get { return _IsThcSimulationWindowOpen; }
            set
            {
                // The equality check avoids raising PropertyChanged when the value has not
                // changed.
                if (_IsThcSimulationWindowOpen != value)
                {
                    _IsThcSimulationWindowOpen = value;
					RaisePropertyChanged("IsThcSimulationWindowOpen");
                }
                
            }
        } 

        /// <summary>
        /// Gets the BtnTorchUpEnabled property.
        /// </summary>
        public bool BtnTorchUpEnabled
        {
            get { return _PMControls.IsEnabled(PMID.PlasmaBtnMoveTorchUpID); }
        }

        /// <summary>
        /// Gets or sets the BtnTorchUpState property.
        /// </summary>
        public bool BtnTorchUpState
        {
            get { return _PMControls.IsActive(PMID.PlasmaBtnMoveTorchUpID); }
            set { }
        } 

        /// <summary>
        /// Gets the BtnTorchDownEnabled property.
        /// </summary>
        public bool BtnTorchDownEnabled
        {
            get { return _PMControls.IsEnabled(PMID.PlasmaBtnMoveTorchDownID); }
        }

        /// <summary>
        /// Gets or sets the BtnTorchDownState property.
        /// </summary>
        public bool BtnTorchDownState
        {
            get { return _PMControls.IsActive(PMID.PlasmaBtnMoveTorchDownID); }
            set { }
        } 

        /// <summary>
        /// Gets the BtnSetSimulationMarkingEnabled property.
        /// </summary>
        public bool BtnSetSimulationMarkingEnabled
        {
            get { return _PMControls.IsEnabled(PMID.BtnSetSimulationMarkingId); }
        }

        /// <summary>
        /// Gets or sets the BtnSetSimulationMarkingState property.
        /// </summary>
        public bool BtnSetSimulationMarkingState
        {
            get { return _PMControls.IsActive(PMID.BtnSetSimulationMarkingId); }
            set { }
        } 

                /// <summary>
        /// Gets or sets the ThcSimulationFeed property.
        /// </summary>
        public double ThcSimulationFeed
        {
            // Read straight from PmControls. The setter below publishes the new value and does not
            // write it locally.
            get { return _PMControls.GetValue(PMID.THCSimulationFeedID); }
            set
            {
                // Publishes only when the change exceeds SharedConstants.DoubleValueDifference.
                // For example, setting 10.0 while PmControls holds 10.0 gives a difference of 0,
                // so nothing is sent.
                if (Math.Abs(_PMControls.GetValue(PMID.THCSimulationFeedID) - value) > SharedConstants.DoubleValueDifference)
                {
                    // After this event is raised, the getter still returns the PmControls value
                    // until PmControls itself changes.
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.THCSimulationFeedID, value)));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ThcSimulationHeight property.
        /// </summary>
        public double ThcSimulationHeight
        {
            get { return _PMControls.GetValue(PMID.THCSimulationHeightID); }
            set
            {
                // Same tolerance test as feed, so small floating-point differences do not send
                // repeated height actions.
                if (Math.Abs(_PMControls.GetValue(PMID.THCSimulationHeightID) - value) > SharedConstants.DoubleValueDifference)
                {
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.THCSimulationHeightID, value)));
                }
            }
        } 
        #endregion

        #region Preset view model

        /// <summary>
        /// Gets the PresetsListOnMainWindow property.
        /// </summary>
        public ObservableSortedList<Preset> PresetsListOnMainWindow
        {
            // Returns the PresetViewModel's list itself. A library import raises change
            // notification for this name so bindings read the list again.
            get { return _PresetViewModel.PresetsList; }
        }

        /// <summary>
        /// Sets and gets the SelectedPresetOnMainWindow property.
        /// </summary>
        public Preset SelectedPresetOnMainWindow
        {
            get { return _SelectedPresetOnMainWindow; }
            set
            {
                // The field is stored and announced before the preset view model is told, so
                // _CanExecuteSaveToCurrentPreset sees the new selection.
                _SelectedPresetOnMainWindow = value;
                RaisePropertyChanged("SelectedPresetOnMainWindow");
                _PresetViewModel.SelectedPreset = _SelectedPresetOnMainWindow;
                // Runs the preset view model's selection logic with the newly assigned preset,
                // including when the value is null.
                _PresetViewModel.PresetSelectCommand.Execute(null);

            }
        } 


        #endregion

        #endregion
        /// <summary>
        /// Initializes a new instance of the PlasmaMainWindowViewModel class.
        /// </summary>
        public PlasmaMainWindowViewModel()
        {
            // In the designer the constructor stops here, so every service field and both lookup
            // tables stay null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // PmControls is shared through SimpleIoc; every getter above reads it, so it must be
            // resolved before anything raises a property change.
            _PMControls = SimpleIoc.Default.GetInstance<PmControls>();
            _ClientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();

            // The delegates are assigned before any subscription, because the
            // PresetSelectedEventHandler property returns this field and would otherwise hand out
            // null.
            _ControlsUpdatedEventHandler = _PlasmaMainWindowViewModel_ControlsUpdatedEventHandler;
            _PresetSelectedEventHandler = _PlasmaMainWindowViewModel_PresetSelectedEventHandler;

            //Get model with presets.
            _PresetViewModel = SimpleIoc.Default.GetInstance<PresetViewModel>();
			// Once this subscription is made, a selection made inside PresetViewModel flows back
			// to SelectedPresetOnMainWindow through
			// _PlasmaMainWindowViewModel_PresetSelectedEventHandler.
			_PresetViewModel.PresetSelected += PresetSelectedEventHandler;
            _PresetViewModel.PresetLibraryImported += (d, e) => RaisePropertyChanged("PresetsListOnMainWindow");
            // Loading happens after both subscriptions, so selection or import events raised
            // during loading reach this view model.
            _PresetViewModel.LoadPresets();

            // The field is still null at this point, so the guard inside the builder passes;
            // calling the builder a second time would throw.
            _PlasmaControlIdentifiersUsedInControlsUpdatedCallBack = _CreateStructureForControlsUpdatedEventHandler();

            // Building this table reads SetSimulationCommand and SetMarkingCommand, which creates
            // and caches both commands now.
            _ControlIdentifiersMapToControlsField = _CreateStructureForControlsIdentifiersMapToControlsField();

            // Receives the ID-to-command table so keyboard input can run the same commands as the
            // on-screen buttons.
            SimpleIoc.Default.GetInstance<KeyboardManager>().RegisterAllCommands(
                _ControlIdentifiersMapToControlsField);
        }

        #region Private methods
        /// <summary>
         /// Shows PresetsLibraryView window after setting its visual parameters that are proportional to size of main window and
         /// parameters defined in PMConstants class.
         /// </summary>
         private void _OpenLibrary()
         {
             // Uses the application's main window as owner for both positioning and modality.
             Window owner = Application.Current.MainWindow;
             PresetsLibraryView window =
                 new PresetsLibraryView()
                 {
                     Owner = owner,
                     ShowInTaskbar = false,
                     WindowStartupLocation = WindowStartupLocation.Manual
                 };
             // The owner's native window rectangle, given in rcWindow, is the base for both size
             // and position below.
             var WindowInfo = owner.GetWindowInfo();

             double DpiScaleX = _ClientVisualState.DpiScaleX;
             double DpiScaleY = _ClientVisualState.DpiScaleY;

             // The size is a fraction of the owner window, scaled by the DPI factors from
             // ClientVisualState.
             double height = WindowInfo.rcWindow.Height * BrilaDex.GUI.Constants.PMConstants.SettingsWindowHeightMult * DpiScaleY;
             double width = WindowInfo.rcWindow.Width * BrilaDex.GUI.Constants.PMConstants.SettingsWindowWidthMult * DpiScaleX;

             // Clamps to the offered size. For example, owner height 1000, multiplier 0.8 and DPI
             // 1.0 give 800; if the offered height is 600, both limits become 600.
             if (height > BrilaDex.GUI.Constants.PMConstants.OfferedSettingsWindowHeight * DpiScaleY)
             {
                 // Setting MinHeight and MaxHeight to the same value fixes the window height, so
                 // the user cannot resize it.
                 window.MinHeight = BrilaDex.GUI.Constants.PMConstants.OfferedSettingsWindowHeight * DpiScaleY;
                 window.MaxHeight = BrilaDex.GUI.Constants.PMConstants.OfferedSettingsWindowHeight * DpiScaleY;
             }
             else
             {
                 window.MinHeight = height;
                 window.MaxHeight = height;
             }

             // Width follows the same rule: use the proportional width unless it exceeds the
             // DPI-scaled offered width.
             if (width > BrilaDex.GUI.Constants.PMConstants.OfferedSettingsWindowWidth * DpiScaleX)
             {
                 window.MinWidth = BrilaDex.GUI.Constants.PMConstants.OfferedSettingsWindowWidth * DpiScaleX;
                 window.MaxWidth = BrilaDex.GUI.Constants.PMConstants.OfferedSettingsWindowWidth * DpiScaleX;
             }
             else
             {
                 window.MinWidth = width;
                 window.MaxWidth = width;
             }

             // Centers the dialog using MinWidth as its width. For example, left 100, owner width
             // 1000, DPI 1.0 and MinWidth 600 give 100 + (1000 - 600) / 2 = 300.
             window.Left = WindowInfo.rcWindow.Left + ((WindowInfo.rcWindow.Width * DpiScaleX) - window.MinWidth) / 2;
             window.Top = WindowInfo.rcWindow.Top + ((WindowInfo.rcWindow.Height * DpiScaleY) - window.MinHeight) / 2;
             // Modal: this call blocks until the library window closes.
             window.ShowDialog();
         }

         /// <summary>
         /// Called when command used for saving active preset is executed.
         /// </summary>
         private void _ExecuteSaveToCurrentPreset()
         {
            // The null-conditional check matters only for a design-time instance, where
            // _PresetViewModel is never assigned. Passing false asks SavePreset to save into the
            // current preset, not to create a new one.
            _PresetViewModel?.SavePreset(false);
         }

         /// <summary>
         /// Called when command used for saving new settings as new preset is executed.
         /// </summary>
         private void _ExecuteSaveAsNewPreset()
         {
            // Passing true asks SavePreset to store the settings as a new preset.
            _PresetViewModel?.SavePreset(true);
         }

         /// <summary>
         /// Called when command that enables simulation function in PlasmaCutter is executed.
         /// </summary>
         private void _SetSimulationOn()
         {
             // Guards against keyboard invocation while the button is disabled, because this
             // command has no CanExecute.
             if (!BtnSetSimulationEnabled)
                 return;

             // The local value is set first and announced so the button looks active at once; only
             // then is the action published.
             _PMControls.SetValue(PMID.BtnSetSimulationActiveID, 1);
             RaisePropertyChanged("BtnSetSimulationState");
             // This method only ever sends 1; it never sends 0 to turn simulation off.
             ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.BtnSetSimulationActiveID, 1)));
         }

         /// <summary>
         /// Called when a request for displaying THC simulation window is executed. Creates the window once and
         /// attaches its behaviors to the given element.
         /// </summary>
         /// <param name="element">Element the window is positioned to.</param>
         private void _ShowThcSimulationWindow(FrameworkElement element)
         {
             // Only one simulation window is ever created; later calls return here even when they
             // pass a different element.
             if (_SimulationSettingsWindow != null)
                 return;

             // The window is created and owned by the main window, but this method never calls
             // Show.
             _SimulationSettingsWindow = new SimulationSettingsWindow() { Owner = Application.Current.MainWindow };

             // With a null element the window still exists but its behaviors are left unset, and
             // the guard above means they are never set on a later call.
             if (element == null)
                 return;

             // Interaction.GetBehaviors lists the behaviors attached to the window; FirstOrDefault
             // gives null when none of this type is attached.
             AutoRepositionWindowBehavior autoRepositionBehavior = Interaction.GetBehaviors(_SimulationSettingsWindow).OfType<AutoRepositionWindowBehavior>().FirstOrDefault();
             if (autoRepositionBehavior != null)
                 autoRepositionBehavior.TargetElement = element;
             // Passing the element as DeadZone means a click on the element itself is not treated
             // as a click outside the window.
             CloseWindowWhenClickOutsideRenderingBehavior closeBehavior = Interaction.GetBehaviors(_SimulationSettingsWindow).OfType<CloseWindowWhenClickOutsideRenderingBehavior>().FirstOrDefault();
             if (closeBehavior != null)
                 closeBehavior.DeadZone = element;

         }

         /// <summary>
         /// Called when button for moving torch up is pressed.
         /// </summary>
         private void _TorchUpPressed()
         {
             // Press sends 1 and release sends 0 for the same ID, so each press must be paired
             // with a release to stop the move.
             if (!BtnTorchUpEnabled)
                 return;
              ControlActionDone.Raise(this,
                  new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnMoveTorchUpID, 1)));
         }

         /// <summary>
         /// Called when button for moving torch up is released.
         /// </summary>
         private void _TorchUpReleased()
         {
             if (!BtnTorchUpEnabled)
                 return;
             // The release, like the press, is sent only while the button is enabled.
             ControlActionDone.Raise(this,
                  new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnMoveTorchUpID, 0)));
         }

         /// <summary>
         /// Called when button for moving torch down is pressed.
         /// </summary>
         private void _TorchDownPressed()
         {
             if (!BtnTorchDownEnabled)
                 return;
              ControlActionDone.Raise(this,
                  new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnMoveTorchDownID, 1)));
         }

         /// <summary>
         /// Called when button for moving torch down is released.
         /// </summary>
         private void _TorchDownReleased()
         {
             // Uses a positive check instead of an early return, with the same effect as the other
             // torch handlers.
             if (BtnTorchDownEnabled)
                 ControlActionDone.Raise(this,
                      new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnMoveTorchDownID, 0)));
         }

        /// <summary>
        /// Called when command that enables marking in simulation is executed.
        /// </summary>
         private void _SetMarkingOn()
         {
             // Follows the same pattern as _SetSimulationOn: check enabled, set locally, notify,
             // then publish value 1.
             if (!BtnSetSimulationMarkingEnabled)
                 return;

             _PMControls.SetValue(PMID.BtnSetSimulationMarkingId, 1);
             RaisePropertyChanged("BtnSetSimulationMarkingState");

             ControlActionDone.Raise(this,
                 new EventArgs<ControlAction>(new ControlAction(PMID.BtnSetSimulationMarkingId, 1)));

         }

         private void _PlasmaMainWindowViewModel_PresetSelectedEventHandler(object sender, EventArgs<Preset> e)
         {
             // Assigns the field rather than the property, so PresetSelectCommand is not executed
             // again for a selection that came from PresetViewModel itself.
             _SelectedPresetOnMainWindow = _PresetViewModel.SelectedPreset as Preset;
             RaisePropertyChanged("SelectedPresetOnMainWindow");
         }

         /// <summary>
        /// Creates structure containing IDs of custom controls that are used when ControlsUpdatedEventHandler is called.
        /// This method is invoked only once in constructor of PlasmaMainWindowViewModel.
        /// </summary>
        private Dictionary<CompositeID, string[]> _CreateStructureForControlsUpdatedEventHandler()
        {
            // Inside the constructor the readonly field is still null when this runs, so the guard
            // only catches a repeated call.
            if (_PlasmaControlIdentifiersUsedInControlsUpdatedCallBack != null)
                throw new InvalidOperationException(
                    String.Format("This method is supposed to initialize {0} structure only once and it has already been done!",
                    "_PlasmaControlIdentifiersUsedInControlsUpdatedCallBack"));

            // Maps each control ID to the bound property names that depend on it. Dictionary.Add
            // throws on a repeated key, so each ID may appear only once.
            var structure = new Dictionary<CompositeID, string[]>();

            structure.Add(PMID.PlasmaLedTHCOnline, new[] { "ThcLedOnlineIsActive" });
            structure.Add(PMID.PlasmaLedTHCPLCMOnline, new[] { "ThcLedThcPlcmOnlineIsActive" });
            structure.Add(PMID.PlasmaLedTHCArcOk, new[] { "ThcLedArcOkIsActive" });
            structure.Add(PMID.PlasmaLedTHCTorchOn, new[] { "ThcLedTorchIsActive" });
            structure.Add(PMID.PlasmaLedTHCPierced, new[] { "ThcLedPiercedIsActive" });
            structure.Add(PMID.PlasmaLedTHCMoveEnable, new[] { "ThcLedMovingEnabledIsActive" });
            structure.Add(PMID.PlasmaLedTHCRegEnable, new[] { "ThcLedRegulationIsActive" });
            structure.Add(PMID.PlasmaLedTHCUp, new[] { "ThcLedThcUp" });
            structure.Add(PMID.PlasmaLedTHCDown, new[] { "ThcLedThcDown" });
            structure.Add(PMID.PlasmaLedThcLockedRegId,
                new[] { "ThcLedLockedRegIsActive" }); 
            structure.Add(PMID.PlasmaLedThcLockedFeedId,
                          new[] { "ThcLedLockedFeedIsActive" });
            structure.Add(PMID.PlasmaLedThcLockedVoltageId,
                                      new[] { "ThcLedLockedVoltageIsActive" });
            structure.Add(PMID.PlasmaLedThcLockedCodeId,
                                      new[] { "ThcLedLockedCodeIsActive" });
            structure.Add(PMID.PlasmaLedThcLockedLimitsId,
                                      new[] { "ThcLedLockedLimitsIsActive" });
            structure.Add(PMID.PlasmaLedThcRegDelayId,
                                      new[] { "ThcLedRegDelayIsActive" });
            structure.Add(PMID.THCSimulationFeedID,
                                      new[] { "ThcSimulationFeed" });
            structure.Add(PMID.THCSimulationHeightID,
                                      new[] { "ThcSimulationHeight" });
            // Button IDs map to two names because both the enabled getter and the state getter
            // read this ID.
            structure.Add(PMID.PlasmaBtnMoveTorchUpID,
                                      new[] { "BtnTorchUpEnabled", "BtnTorchUpState" });
            structure.Add(PMID.PlasmaBtnMoveTorchDownID,
                          new[] { "BtnTorchDownEnabled", "BtnTorchDownState" });
            structure.Add(PMID.BtnSetSimulationActiveID,
                          new[] { "BtnSetSimulationEnabled", "BtnSetSimulationState" });
            structure.Add(PMID.BtnSetSimulationMarkingId,
                          new[] { "BtnSetSimulationMarkingEnabled", "BtnSetSimulationMarkingState" });
            // Refreshing the regulation-used button also refreshes the regulation-locked LED name,
            // so both bound values are read again whenever this ID changes.
            structure.Add(PMID.PlasmaBtnSetRegulationUsedID,
                          new[] { "ThcLedLockedBtnRegReleased", "ThcLedLockedRegIsActive" });
            return structure;
        }

        /// <summary>
        /// Creates structure mapping IDs of custom controls to commands registered in keyboard manager.
        /// This method is invoked only once in constructor of PlasmaMainWindowViewModel.
        /// </summary>
        private Dictionary<CompositeID, ICommand> _CreateStructureForControlsIdentifiersMapToControlsField()
        {
            // The same only-once guard as the other builder; in the constructor the field is still
            // null here.
            if (_ControlIdentifiersMapToControlsField != null)
                throw new InvalidOperationException(
                    String.Format("This method is supposed to initialize {0} structure only once and it has already been done!",
                    "_ControlIdentifiersMapToControlsField"));

            // Only these two IDs get keyboard commands; the torch move commands are not in this
            // table.
            return new Dictionary<CompositeID, ICommand>
                       {
                           {PMID.BtnSetSimulationActiveID, SetSimulationCommand},
                           {PMID.BtnSetSimulationMarkingId, SetMarkingCommand},
                       };


        }

        /// <summary>
        /// Event handler that is notified when state of any control in our microsystem is modified.
        /// This method is responsible for updating states of all controls that share the same PMControls instance
        /// as this window view model.
        /// </summary>
        private void _PlasmaMainWindowViewModel_ControlsUpdatedEventHandler(
			object sender, BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>> e)
		{
			// Walks the whole table and keeps the IDs found in the incoming set. For example, a
			// set holding PlasmaBtnMoveTorchUpID raises BtnTorchUpEnabled and BtnTorchUpState; IDs
			// missing from the table are ignored.
			foreach(var CompositeID in _PlasmaControlIdentifiersUsedInControlsUpdatedCallBack.Keys)
			{
				if(e.Data.Contains(CompositeID))
				{
					// Raises every property name mapped to the matched ID, in the order listed in
					// the table.
					for (int i = 0; i < _PlasmaControlIdentifiersUsedInControlsUpdatedCallBack[CompositeID].Length; i++)
						RaisePropertyChanged(_PlasmaControlIdentifiersUsedInControlsUpdatedCallBack[CompositeID][i]);
				}
	
			}
		}

        private bool _CanExecuteSaveToCurrentPreset()
        {
            
            // A null selection disables Save to current preset.
            return _SelectedPresetOnMainWindow!= null;
        }


        #endregion
        #region View properties and variables
        /// <summary>
        /// Built once in the constructor and then only read; it turns changed IDs into property
        /// names.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _PlasmaControlIdentifiersUsedInControlsUpdatedCallBack;
        /// <summary>
        /// Built once in the constructor and handed to the KeyboardManager; each ID maps to a
        /// cached command instance.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _ControlIdentifiersMapToControlsField;

        private readonly PmControls _PMControls;
        private readonly ClientVisualState _ClientVisualState;

        /// <summary>
        /// Stays null until the first call to _ShowThcSimulationWindow and is never reset here.
        /// </summary>
        private SimulationSettingsWindow _SimulationSettingsWindow;

        //Variables used by view model for presets.
        private readonly PresetViewModel _PresetViewModel;

        /// <summary>
        /// Only the IsThcSimulationWindowOpen property uses this field; no method in this class
        /// assigns it.
        /// </summary>
        private bool _IsThcSimulationWindowOpen;
        /// <summary>
        /// Written by the SelectedPresetOnMainWindow setter and by the PresetSelected handler; its
        /// null state controls whether saving to the current preset is enabled.
        /// </summary>
        private Preset _SelectedPresetOnMainWindow;

        private ICommand _OpenLibraryCommand;

        private ICommand _SaveToCurrentPresetCommand;

        private ICommand _SaveAsNewPresetCommand;

        private ICommand _SetSimulationCommand;

        private ICommand _ShowThcSimulationWindowCommand;

        private ICommand _TorchUpPressedCommand;

        private ICommand _TorchUpReleasedCommand;

        private ICommand _TorchDownPressedCommand;

        private ICommand _TorchDownReleasedCommand;

        private ICommand _SetMarkingCommand;
        #endregion
		#region Keyboard Manager


		/// <summary>
		/// Assigned once in the constructor so the public property always returns the same
		/// delegate.
		/// </summary>
		private readonly EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> _ControlsUpdatedEventHandler;
        private readonly EventHandler<EventArgs<Preset>> _PresetSelectedEventHandler;
        #endregion
    }
}
