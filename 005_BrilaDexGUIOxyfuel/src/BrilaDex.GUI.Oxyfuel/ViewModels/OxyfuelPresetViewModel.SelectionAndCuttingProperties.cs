/*
 * Holds the preset list, the current selection, the new-name text and the button states for the
 * oxyfuel preset screen, plus four distance-based values of the selected preset exposed for
 * binding. The button-enable properties are computed on each read from PresetIsSelected, and the
 * Select button also checks the client readonly flag. CuttingFeed, ProbeStartHeight, ProbeFeed and
 * CuttingHeight all read and write through SelectedPreset. When the ConvertPresetUnits setting is
 * on, they convert between the preset's own distance units and the client's display units. A write
 * changes the preset only if it differs by at least MicroDelta, and then raises SelectedPreset.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : ViewModelBase
    {
        /// <summary>
        /// Expression-bodied alias: each read returns _pmControlsService. The unit properties use
        /// it for both the client's distance units and the conversion.
        /// </summary>
        private PmControls _pmControls => _pmControlsService;
        /// <summary>
        /// Alias over _accessControl, read by BtnSelectEnabled on every evaluation, so it must be
        /// non-null before that binding is read.
        /// </summary>
        private AccessControlViewModel _accessControlViewModel => _accessControl;

        private OxyPreset _selectedPreset;
        private ObservableSortedList<OxyPreset> _presetsList;
        private string _presetNewName;
        private bool _presetIsSelected;
        private bool _btnApplyForEachState;
        private bool _newNameIsValid;

        /// <summary>
        /// Alias, not a copy: PresetsNamesHistory hands out this same _newNameHistory instance, so
        /// edits through either name affect the other.
        /// </summary>
        private ObservableCollection<string> _presetsNamesHistory => _newNameHistory;


        public bool NewNameIsValid
        {
            get
            {
                return _newNameIsValid;
            }

            private set
            {
                if ( _newNameIsValid.Equals( value ) ) return;
                _newNameIsValid = value;
                RaisePropertyChanged( "NewNameIsValid" );
            }
        }


        public OxyPreset SelectedPreset
        {
            get
            {
                return _selectedPreset;
            }

            set
            {
                // Reference comparison: assigning the preset that is already selected raises
                // nothing.
                if ( _selectedPreset == value ) return;
                _selectedPreset = value;
                RaisePropertyChanged( "SelectedPreset" );
            }
        }


        public ObservableSortedList<OxyPreset> PresetsList
        {
            get
            {
                return _presetsList;
            }

            private set
            {
                if ( _presetsList == value ) return;
                _presetsList = value;
                RaisePropertyChanged("PresetsList");
                // Also raises SelectedPreset after swapping the list, even though _selectedPreset
                // is unchanged, so bindings to the selection re-read against the new list.
                RaisePropertyChanged( "SelectedPreset" );
            }
        }


        public ObservableCollection<string> PresetsNamesHistory
        {
            get
            {
                return _presetsNamesHistory;
            }
        }


        public bool PresetIsSelected
        {
            get
            {
                return _presetIsSelected;
            }

            private set
            {
                if ( _presetIsSelected == value ) return;
                _presetIsSelected = value;
                RaisePropertyChanged( "PresetIsSelected" );
            }
        }


        public string PresetNewName
        {
            get
            {
                return _presetNewName;
            }

            set
            {
                // No equality check: every assignment raises PresetNewName, even with identical
                // text.
                _presetNewName = value;
                RaisePropertyChanged( "PresetNewName" );
            }
        }


        public bool BtnSelectEnabled
        {
            get
            {
                // True only when a preset is selected and the client is not readonly.
                return PresetIsSelected && !_accessControlViewModel.ClientReadonly;
                // if ctrls are locked, prevent selection of any preset
            }
        }


        public bool BtnDeletePresetEnabled
        {
            get
            {
                return PresetIsSelected;
            }
        }


        public bool BtnSavePresetEnabled
        {
            get
            {
                return PresetIsSelected;
            }
        }


        public bool BtnCreatePresetCopyEnabled
        {
            get
            {
                return PresetIsSelected;
            }
        }


        public bool BtnApplyForEachEnabled
        {
            get
            {
                return PresetIsSelected;
            }
        }


        public bool BtnApplyForEachState
        {
            get
            {
                return _btnApplyForEachState;
            }
            set
            {
                // Like PresetNewName, this raises a notification on every set, changed or not.
                _btnApplyForEachState = value;
                RaisePropertyChanged( "BtnApplyForEachState" );
            }
        }


        public bool BtnLBnavigationEnabled
        {
            get
            {
                return PresetIsSelected;
            }
        }


        public double CuttingFeed
        {
            get
            {
                // With no selection the view gets 0.0 instead of a null dereference.
                if ( SelectedPreset == null) return 0.0;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    return SelectedPreset.CuttingFeed;
                // Display units are read on every get, so a change in the client's distance units
                // changes the shown value without touching the stored one.
                var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                return _pmControls.ConvertControlValue( presetUnits, displayUnits, SelectedPreset.CuttingFeed, false );
            }
            set
            {
                // Writes made while nothing is selected are dropped silently.
                if ( SelectedPreset == null ) return;

                double newValue;
                // The setter converts in the opposite direction to the getter, from display to
                // preset units, so the preset always keeps values in its own
                // Metadata.DistanceUnits.
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    newValue = value;
                else
                {
                    var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControls.ConvertControlValue( displayUnits, presetUnits, value, false );
                }

                // Compares in preset units after conversion, so a displayed value written back
                // unchanged is not stored again if the round-trip drift stays below MicroDelta.
                // For example, with conversion off, a stored 50 and a written 50 differ by 0 and
                // nothing is raised, as long as MicroDelta is positive.
                if ( Math.Abs( SelectedPreset.CuttingFeed - newValue ) < MicroDelta ) return;

                SelectedPreset.CuttingFeed = newValue;

                // Notifies SelectedPreset rather than CuttingFeed by name.
                RaisePropertyChanged( "SelectedPreset" );
            }
        }


        /// <summary>
        /// Same pattern as CuttingFeed for ProbeStartHeight: 0.0 with no selection, converted from
        /// preset units to display units when the setting is on.
        /// </summary>
        public double ProbeStartHeight
        {
            get
            {
                if ( SelectedPreset == null ) return 0.0;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    return SelectedPreset.ProbeStartHeight;
                var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                return _pmControls.ConvertControlValue( presetUnits, displayUnits, SelectedPreset.ProbeStartHeight, false );
            }
            set
            {
                // Ignored without a selection, like the other unit setters.
                if ( SelectedPreset == null ) return;

                double newValue;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    newValue = value;
                else
                {
                    var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControls.ConvertControlValue( displayUnits, presetUnits, value, false );
                }

                // Skips writes that differ from the stored height by less than MicroDelta in
                // preset units.
                if ( Math.Abs( SelectedPreset.ProbeStartHeight - newValue ) < MicroDelta ) return;

                SelectedPreset.ProbeStartHeight = newValue;

                RaisePropertyChanged( "SelectedPreset" );
            }
        }

        /// <summary>
        /// Same conversion pattern for ProbeFeed. Both directions pass false as the last
        /// ConvertControlValue argument, as the other three properties do.
        /// </summary>
        public double ProbeFeed
        {
            get
            {
                if ( SelectedPreset == null ) return 0.0;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    return SelectedPreset.ProbeFeed;
                var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                return _pmControls.ConvertControlValue( presetUnits, displayUnits, SelectedPreset.ProbeFeed, false );
            }
            set
            {
                if ( SelectedPreset == null ) return;

                double newValue;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    newValue = value;
                else
                {
                    var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControls.ConvertControlValue( displayUnits, presetUnits, value, false );
                }

                // Below-threshold differences leave ProbeFeed and its notification untouched.
                if ( Math.Abs( SelectedPreset.ProbeFeed - newValue ) < MicroDelta ) return;

                SelectedPreset.ProbeFeed = newValue;

                RaisePropertyChanged( "SelectedPreset" );
            }
        }


        /// <summary>
        /// Same pattern for CuttingHeight. Reads return 0.0 and writes are ignored while
        /// SelectedPreset is null.
        /// </summary>
        public double CuttingHeight
        {
            get
            {
                if ( SelectedPreset == null ) return 0.0;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    return SelectedPreset.CuttingHeight;
                var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                return _pmControls.ConvertControlValue( presetUnits, displayUnits, SelectedPreset.CuttingHeight, false );
            }
            set
            {
                if ( SelectedPreset == null ) return;

                double newValue;
                if ( !Properties.Settings.Default.ConvertPresetUnits )
                    newValue = value;
                else
                {
                    var displayUnits = _pmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = SelectedPreset.Metadata.DistanceUnits;
                    // Display value is converted back into the preset's units before the
                    // comparison below.
                    newValue = _pmControls.ConvertControlValue( displayUnits, presetUnits, value, false );
                }

                if ( Math.Abs( SelectedPreset.CuttingHeight - newValue ) < MicroDelta ) return;

                SelectedPreset.CuttingHeight = newValue;

                // As in the other setters, only SelectedPreset is announced after the stored
                // height changes.
                RaisePropertyChanged( "SelectedPreset" );
            }
        }
    }
}
