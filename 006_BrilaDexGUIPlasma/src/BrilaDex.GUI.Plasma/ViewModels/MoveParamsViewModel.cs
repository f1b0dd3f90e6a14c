/*
 * Exposes ten plasma cutting parameters to the view as bindable properties. Each parameter has a
 * value, an increment value, and plus and minus buttons with active and enabled states. Every
 * getter reads live from the shared PmControls store, so the view model keeps no copies of its
 * own. User edits and button presses go outward: value setters and the two parameterised commands
 * publish a ControlAction through ControlActionDone, and button presses also write 1.0 into the
 * store. Store updates come back in through ControlsUpdatedEventHandler, which maps the changed
 * CompositeIDs to property names and raises PropertyChanged for each.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Constants;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System.ComponentModel;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class MoveParamsViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region PrivateFields

        /// <summary>
        /// Maps each store ID to the names of the properties whose getters read it. Value and
        /// increment IDs map to one name each; button IDs map to their state name and their enabled
        /// name. The map is built once in the constructor and only read afterwards, by the update
        /// handler.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _valueIdDictionary;

        /// <summary>
        /// Store of control values and flags, taken from the SimpleIoc container. Every property
        /// getter and PressParameterButton go through it. It stays null when the class is created
        /// in the designer.
        /// </summary>
        private readonly PmControls _controls;

        #endregion

        #region PublicEvents

        /// <summary>
        /// Raised for each outgoing change: a value or increment setter that passed its tolerance
        /// check, or a press on an enabled button. Subscribers receive the ID, the value (1.0 for
        /// buttons) and an empty string.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<ControlAction>> ControlActionDone;
        /// <summary>
        /// Delegate for whoever publishes control updates. The constructor sets it to
        /// MoveViewModel_ControlsUpdated, and as a get-only auto-property it cannot be reassigned
        /// after construction. It stays null at design time.
        /// </summary>
        public EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; }

        /// <summary>
        /// Turns a set of changed store IDs into PropertyChanged notifications, so bindings re-read
        /// live values from the store. For example, if e.Data holds PlasmaBtnCuttingFeedPlusID,
        /// BtnCutFeedPlusState and then BtnCutFeedPlusEnabled are raised. IDs in the set that are
        /// not keys of the map are ignored. Each property name appears in only one array, so a name
        /// is raised at most once per call.
        /// </summary>
        private void MoveViewModel_ControlsUpdated(object sender, Shared.Models.EventArgs<HashSet<CompositeID>> e)
        {
            // Walks the 40 map keys and looks each one up in the incoming HashSet, instead of
            // walking the set. The number of iterations therefore stays fixed however many IDs the
            // update carries.
            foreach (var id in _valueIdDictionary.Keys)
            {
                // Matching depends on how CompositeID defines equality and hashing, as do the
                // dictionary's own key lookups.
                if (e.Data.Contains(id))
                {
                    // Names are raised in array order, so for a button the state name comes before
                    // the enabled name.
                    for (int i = 0; i < _valueIdDictionary[id].Length; i++)
                    {
                        RaisePropertyChanged(_valueIdDictionary[id][i]);
                    }
                }
            }
        }

        #endregion

        #region CommandCollection

        /// <summary>
        /// Backing field for the plus command. It stays null until the view first reads
        /// ParameterPlusCommand.
        /// </summary>
        private ICommand _parameterPlusCommand;

        /// <summary>
        /// The view binds this with a CuttingParameterType as the command parameter. Each case
        /// passes PressParameterButton the matching plus button ID, that button's current enabled
        /// flag and the name of its state property.
        /// </summary>
        public ICommand ParameterPlusCommand
        {
            get
            {
                // Created on first read and cached by the null-coalescing assignment, so every
                // later read returns the same RelayCommand. No CanExecute predicate is supplied,
                // so the command itself is always executable; disabled buttons are filtered inside
                // PressParameterButton.
                return _parameterPlusCommand ?? (_parameterPlusCommand =
                           new RelayCommand<CuttingParameterType>(s =>
                           {
                               // A parameter value with no matching case leaves the switch without
                               // doing anything. The enabled flag in each case is read from the
                               // store when the command runs, not when it was created.
                               switch (s)
                               {
                                   case CuttingParameterType.CuttingFeed:
                                       PressParameterButton(PMID.PlasmaBtnCuttingFeedPlusID, BtnCutFeedPlusEnabled, nameof(BtnCutFeedPlusState));
                                       break;
                                   case CuttingParameterType.ProbeStartHeight:
                                       PressParameterButton(PMID.PlasmaBtnProbeStartHeightPlusId, BtnProbeStartHeightPlusEnabled, nameof(BtnProbeStartHeightPlusState));
                                       break;
                                   case CuttingParameterType.ProbeFeed:
                                       PressParameterButton(PMID.PlasmaBtnProbeFeedPlusID, BtnProbeFeedPlusEnabled, nameof(BtnProbeFeedPlusState));
                                       break;
                                   case CuttingParameterType.PierceHeight:
                                       PressParameterButton(PMID.PlasmaBtnPierceHeightPlusID, BtnPierceHeightPlusEnabled, nameof(BtnPierceHeightPlusState));
                                       break;
                                   case CuttingParameterType.PierceDelay:
                                       PressParameterButton(PMID.PlasmaBtnPierceDelayPlusID, BtnPierceDelayPlusEnabled, nameof(BtnPierceDelayPlusState));
                                       break;
                                   case CuttingParameterType.CuttingHeight:
                                       PressParameterButton(PMID.PlasmaBtnCuttingHeightPlusID, BtnCuttingHeightPlusEnabled, nameof(BtnCuttingHeightPlusState));
                                       break;
                                   case CuttingParameterType.DurationArcTransfer:
                                       PressParameterButton(PMID.PlasmaBtnDurationArcTransferPlusID, BtnDurationArcTransferPlusEnabled, nameof(BtnDurationArcTransferPlusState));
                                       break;
                                   case CuttingParameterType.RapidHeight:
                                       PressParameterButton(PMID.PlasmaBtnRapidHeightPlusID, BtnRapidHeightPlusEnabled, nameof(BtnRapidHeightPlusState));
                                       break;
                                   case CuttingParameterType.ProbeRadius:
                                       PressParameterButton(PMID.PlasmaBtnProbeRadiusPlusID, BtnProbeRadiusPlusEnabled, nameof(BtnProbeRadiusPlusState));
                                       break;
                                   case CuttingParameterType.NozzleHeight:
                                       PressParameterButton(PMID.PlasmaBtnNozzleHeightPlusID, BtnNozzleHeightPlusEnabled, nameof(BtnNozzleHeightPlusState));
                                       break;
                               }
                           }))
                    ;

            }
        }


        /// <summary>
        /// Backing field for the minus command. It stays null until ParameterMinusCommand is first
        /// read.
        /// </summary>
        private ICommand _parameterMinusCommand;

        /// <summary>
        /// Works like ParameterPlusCommand but passes the minus button IDs and properties. Both
        /// commands end in PressParameterButton and differ only in the IDs and names they pass.
        /// </summary>
        public ICommand ParameterMinusCommand
        {
            get
            {
                // Cached the same way as the plus command: one instance per view model, created on
                // first access.
                return _parameterMinusCommand ?? (_parameterMinusCommand =
                           new RelayCommand<CuttingParameterType>(s =>
                           {
                               // Covers the same ten parameters as the plus switch. A new
                               // parameter needs a case in both switches, map entries for its four
                               // IDs, and the matching properties, or presses and updates for it
                               // are dropped.
                               switch (s)
                               {
                                   case CuttingParameterType.CuttingFeed:
                                       PressParameterButton(PMID.PlasmaBtnCuttingFeedMinusID, BtnCutFeedMinusEnabled, nameof(BtnCutFeedMinusState));
                                       break;
                                   case CuttingParameterType.ProbeStartHeight:
                                       PressParameterButton(PMID.PlasmaBtnProbeStartHeightMinusId, BtnProbeStartHeightMinusEnabled, nameof(BtnProbeStartHeightMinusState));
                                       break;
                                   case CuttingParameterType.ProbeFeed:
                                       PressParameterButton(PMID.PlasmaBtnProbeFeedMinusID, BtnProbeFeedMinusEnabled, nameof(BtnProbeFeedMinusState));
                                       break;
                                   case CuttingParameterType.PierceHeight:
                                       PressParameterButton(PMID.PlasmaBtnPierceHeightMinusID, BtnPierceHeightMinusEnabled, nameof(BtnPierceHeightMinusState));
                                       break;
                                   case CuttingParameterType.PierceDelay:
                                       PressParameterButton(PMID.PlasmaBtnPierceDelayMinusID, BtnPierceDelayMinusEnabled, nameof(BtnPierceDelayMinusState));
                                       break;
                                   case CuttingParameterType.CuttingHeight:
                                       PressParameterButton(PMID.PlasmaBtnCuttingHeightMinusID, BtnCuttingHeightMinusEnabled, nameof(BtnCuttingHeightMinusState));
                                       break;
                                   case CuttingParameterType.DurationArcTransfer:
                                       PressParameterButton(PMID.PlasmaBtnDurationArcTransferMinusID, BtnDurationArcTransferMinusEnabled, nameof(BtnDurationArcTransferMinusState));
                                       break;
                                   case CuttingParameterType.RapidHeight:
                                       PressParameterButton(PMID.PlasmaBtnRapidHeightMinusID, BtnRapidHeightMinusEnabled, nameof(BtnRapidHeightMinusState));
                                       break;
                                   case CuttingParameterType.ProbeRadius:
                                       PressParameterButton(PMID.PlasmaBtnProbeRadiusMinusID, BtnProbeRadiusMinusEnabled, nameof(BtnProbeRadiusMinusState));
                                       break;
                                   case CuttingParameterType.NozzleHeight:
                                       PressParameterButton(PMID.PlasmaBtnNozzleHeightMinusID, BtnNozzleHeightMinusEnabled, nameof(BtnNozzleHeightMinusState));
                                       break;
                               }
                           }))
                    ;
            }
        }

        /// <summary>
        /// Performs one button press. If the button is disabled it does nothing. Otherwise it
        /// writes 1.0 to the button's ID in the store, tells the view the button's state may have
        /// changed, and publishes the same ID and value through ControlActionDone. For example,
        /// pressing plus on CuttingFeed while BtnCutFeedPlusEnabled is true sets
        /// PlasmaBtnCuttingFeedPlusID to 1.0 and raises BtnCutFeedPlusState.
        /// </summary>
        private void PressParameterButton(CompositeID buttonId, bool isEnabled, string statePropertyName)
        {
            // A disabled button leaves the store untouched and publishes nothing. This check is
            // what blocks presses, because the commands themselves are always executable.
            if (!isEnabled)
                return;

            // The store is written before the notification below, so any binding that re-reads the
            // state property does so after this write.
            _controls.SetValue(buttonId, 1.0);

            // Only the state property is raised here. Within this class, the enabled property is
            // refreshed only when an update containing the button ID reaches
            // MoveViewModel_ControlsUpdated.
            RaisePropertyChanged(statePropertyName);

            // Published after the local write and the notification. If nobody has subscribed, the
            // null-conditional call skips it.
            ControlActionDone?.Raise(this,
                new Shared.Models.EventArgs<ControlAction>(new ControlAction(buttonId, 1.0, "")));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves dependencies only at run time. In the designer, where UsageMode is Designtime,
        /// the map, the store and the update handler all stay null, and the property getters have
        /// no store to read.
        /// </summary>
        public MoveParamsViewModel()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // The map is built before the handler is exposed, so it already exists once
                // ControlsUpdatedEventHandler is non-null.
                _valueIdDictionary = CreateValueIdBtnIdDictionary();

                // Taken from the default SimpleIoc container, so PmControls must be registered
                // there before this view model is constructed.
                _controls = SimpleIoc.Default.GetInstance<PmControls>();

                // Assigned last, after the map and the store are in place, so the handler never
                // runs against missing state.
                ControlsUpdatedEventHandler = MoveViewModel_ControlsUpdated;
            }
        }

        #endregion

        /// <summary>
        /// Builds the ID-to-property-names map used by the update handler. It has 40 keys in all:
        /// for each of the ten parameters, a value ID and an increment ID mapped to one name, and a
        /// minus and a plus button ID mapped to state and enabled names.
        /// </summary>
        private Dictionary<CompositeID, string[]> CreateValueIdBtnIdDictionary()
        {
            // Returns the existing map if one is set. When called from the constructor the
            // readonly field is still null, so a new map is always built there.
            if (_valueIdDictionary != null)
                return _valueIdDictionary;

            // The collection initializer calls Dictionary.Add for each entry, so two entries with
            // equal IDs would throw ArgumentException during construction. Using nameof ties each
            // string to a real property, so renaming a property without updating its entry fails
            // to compile.
            var newValueIdBtnIdDictionary = new Dictionary<CompositeID, string[]>
            {
                {PMID.PlasmaCuttingFeedID, new[] {nameof(CuttingFeed)}},
                {PMID.PlasmaCuttingFeedIncValID, new[] {nameof(CutFeedIncValue)}},
                {PMID.PlasmaProbeStartHeightId, new[] {nameof(ProbeStartHeight)}},
                {PMID.PlasmaProbeStartHeightIncValId, new[] {nameof(ProbeStartHeightIncValue)}},
                {PMID.PlasmaProbeFeedID, new[] {nameof(ProbeFeed)}},
                {PMID.PlasmaProbeFeedIncValID, new[] {nameof(ProbeFeedIncValue)}},
                {PMID.PlasmaPierceHeightID, new[] {nameof(PierceHeight)}},
                {PMID.PlasmaPierceHeightIncValID, new[] {nameof(PierceHeightIncValue)}},
                {PMID.PlasmaPierceDelayID, new[] {nameof(PierceDelay)}},
                {PMID.PlasmaPierceDelayIncValID, new[] {nameof(PierceDelayIncValue)}},
                {PMID.PlasmaCuttingHeightID, new[] {nameof(CuttingHeight)}},
                {PMID.PlasmaCuttingHeightIncValID, new[] {nameof(CuttingHeightIncValue)}},
                {PMID.PlasmaDurationArcTransferID, new[] {nameof(DurationArcTransfer)}},
                {PMID.PlasmaDurationArcTransferIncValID, new[] {nameof(DurationArcTransferIncValue)}},
                {PMID.PlasmaRapidHeightID, new[] {nameof(RapidHeight)}},
                {PMID.PlasmaRapidHeightIncValID, new[] {nameof(RapidHeightIncValue)}},
                {PMID.PlasmaProbeRadiusID, new[] {nameof(ProbeRadius)}},
                {PMID.PlasmaProbeRadiusIncValID, new[] {nameof(ProbeRadiusIncValue)}},
                {PMID.PlasmaNozzleHeightID, new[] {nameof(NozzleHeight)}},
                {PMID.PlasmaNozzleHeightIncValID, new[] {nameof(NozzleHeightIncValue)}},

                {PMID.PlasmaBtnCuttingFeedMinusID, new[] {nameof(BtnCutFeedMinusState), nameof(BtnCutFeedMinusEnabled)}},
                {PMID.PlasmaBtnCuttingFeedPlusID, new[] {nameof(BtnCutFeedPlusState), nameof(BtnCutFeedPlusEnabled)}},
                {
                    PMID.PlasmaBtnProbeStartHeightMinusId,
                    new[] {nameof(BtnProbeStartHeightMinusState), nameof(BtnProbeStartHeightMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnProbeStartHeightPlusId,
                    new[] {nameof(BtnProbeStartHeightPlusState), nameof(BtnProbeStartHeightPlusEnabled)}
                },
                {PMID.PlasmaBtnProbeFeedMinusID, new[] {nameof(BtnProbeFeedMinusState), nameof(BtnProbeFeedMinusEnabled)}},
                {PMID.PlasmaBtnProbeFeedPlusID, new[] {nameof(BtnProbeFeedPlusState), nameof(BtnProbeFeedPlusEnabled)}},
                {
                    PMID.PlasmaBtnPierceHeightMinusID,
                    new[] {nameof(BtnPierceHeightMinusState), nameof(BtnPierceHeightMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnPierceHeightPlusID,
                    new[] {nameof(BtnPierceHeightPlusState), nameof(BtnPierceHeightPlusEnabled)}
                },
                {
                    PMID.PlasmaBtnPierceDelayMinusID,
                    new[] {nameof(BtnPierceDelayMinusState), nameof(BtnPierceDelayMinusEnabled)}
                },
                {PMID.PlasmaBtnPierceDelayPlusID, new[] {nameof(BtnPierceDelayPlusState), nameof(BtnPierceDelayPlusEnabled)}},
                {
                    PMID.PlasmaBtnCuttingHeightMinusID,
                    new[] {nameof(BtnCuttingHeightMinusState), nameof(BtnCuttingHeightMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnCuttingHeightPlusID,
                    new[] {nameof(BtnCuttingHeightPlusState), nameof(BtnCuttingHeightPlusEnabled)}
                },
                {
                    PMID.PlasmaBtnDurationArcTransferMinusID,
                    new[] {nameof(BtnDurationArcTransferMinusState), nameof(BtnDurationArcTransferMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnDurationArcTransferPlusID,
                    new[] {nameof(BtnDurationArcTransferPlusState), nameof(BtnDurationArcTransferPlusEnabled)}
                },
                {
                    PMID.PlasmaBtnRapidHeightMinusID,
                    new[] {nameof(BtnRapidHeightMinusState), nameof(BtnRapidHeightMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnRapidHeightPlusID,
                    new[] {nameof(BtnRapidHeightPlusState), nameof(BtnRapidHeightPlusEnabled)}
                },
                {
                    PMID.PlasmaBtnProbeRadiusMinusID,
                    new[] {nameof(BtnProbeRadiusMinusState), nameof(BtnProbeRadiusMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnProbeRadiusPlusID,
                    new[] {nameof(BtnProbeRadiusPlusState), nameof(BtnProbeRadiusPlusEnabled)}
                },
                {
                    PMID.PlasmaBtnNozzleHeightMinusID,
                    new[] {nameof(BtnNozzleHeightMinusState), nameof(BtnNozzleHeightMinusEnabled)}
                },
                {
                    PMID.PlasmaBtnNozzleHeightPlusID,
                    new[] {nameof(BtnNozzleHeightPlusState), nameof(BtnNozzleHeightPlusEnabled)}
                }
            };

            // The constructor stores this instance in the readonly field; nothing else in the
            // class modifies it.
            return newValueIdBtnIdDictionary;

        }

        #region ParameterButtonStatePropertys

        /// <summary>
        /// State properties report whether the button is active in the store. The empty setter
        /// accepts and discards writes from the view, so the shown state changes only when the
        /// store changes and a notification is raised.
        /// </summary>
        public bool BtnCutFeedMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnCuttingFeedMinusID);
            set { }
        }
        
        /// <summary>
        /// Enabled properties are read-only. PressParameterButton reads them to decide whether a
        /// press takes effect.
        /// </summary>
        public bool BtnCutFeedMinusEnabled => _controls.IsEnabled(PMID.PlasmaBtnCuttingFeedMinusID);

        public bool BtnCutFeedPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnCuttingFeedPlusID);
            set { }
        }
        public bool BtnCutFeedPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnCuttingFeedPlusID);

        /// <summary>
        /// Value properties read the store on every get. The setter does not write to the store: it
        /// publishes the requested value and raises PropertyChanged, so the getter returns whatever
        /// the store holds at that moment.
        /// </summary>
        public double CuttingFeed
        {
            get => _controls.GetValue(PMID.PlasmaCuttingFeedID);
            set
            {
                // A write that differs from the stored value by no more than
                // SharedConstants.DoubleValueDifference is dropped without publishing or
                // notifying. This stops a binding that echoes the value it just read from sending
                // an action.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaCuttingFeedID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                // The action carries the requested value. The store is only read here, never
                // written.
                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaCuttingFeedID,
                                                 value, "")));

                // Forces the binding to re-read the store, so it shows any change already made by
                // a subscriber, or else the stored value.
                RaisePropertyChanged(nameof(CuttingFeed));
            }
        }

        /// <summary>
        /// Increment properties follow the same read-from-store, publish-on-set pattern as the
        /// value properties, using the IncVal IDs.
        /// </summary>
        public double CutFeedIncValue
        {
            get => _controls.GetValue(PMID.PlasmaCuttingFeedIncValID);
            set
            {
                // Same tolerance check as the value setters, applied to the increment ID.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaCuttingFeedIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaCuttingFeedIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(CutFeedIncValue));
            }
        }

        /// <summary>
        /// Same active/enabled pattern as the cutting feed buttons, for the probe start height
        /// minus button.
        /// </summary>
        public bool BtnProbeStartHeightMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnProbeStartHeightMinusId);
            set { }
        }
        public bool BtnProbeStartHeightMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnProbeStartHeightMinusId);

        public bool BtnProbeStartHeightPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnProbeStartHeightPlusId);
            set { }
        }
        public bool BtnProbeStartHeightPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnProbeStartHeightPlusId);

        /// <summary>
        /// The probe start height value; its setter publishes on PlasmaProbeStartHeightId, which
        /// the map also links back to this name for updates.
        /// </summary>
        public double ProbeStartHeight
        {
            get => _controls.GetValue(PMID.PlasmaProbeStartHeightId);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaProbeStartHeightId) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaProbeStartHeightId,
                                                 value, "")));

                RaisePropertyChanged(nameof(ProbeStartHeight));
            }
        }

        public double ProbeStartHeightIncValue
        {
            get => _controls.GetValue(PMID.PlasmaProbeStartHeightIncValId);
            set
            {
                // Writes within the tolerance of the stored increment are dropped, as in the other
                // setters.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaProbeStartHeightIncValId) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaProbeStartHeightIncValId,
                                                 value, "")));

                RaisePropertyChanged(nameof(ProbeStartHeightIncValue));
            }
        }

        public bool BtnProbeFeedMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnProbeFeedMinusID);
            set { }
        }
        public bool BtnProbeFeedMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnProbeFeedMinusID);

        public bool BtnProbeFeedPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnProbeFeedPlusID);
            set { }
        }
        public bool BtnProbeFeedPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnProbeFeedPlusID);

        /// <summary>
        /// Probe feed value, read live from the store. A store update on its ID raises only this
        /// name.
        /// </summary>
        public double ProbeFeed
        {
            get => _controls.GetValue(PMID.PlasmaProbeFeedID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaProbeFeedID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaProbeFeedID,
                                                 value, "")));

                RaisePropertyChanged(nameof(ProbeFeed));
            }
        }

        public double ProbeFeedIncValue
        {
            get => _controls.GetValue(PMID.PlasmaProbeFeedIncValID);
            set
            {
                // The increment setter publishes the new step under its own IncVal ID, separate
                // from the value ID.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaProbeFeedIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaProbeFeedIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(ProbeFeedIncValue));
            }
        }

        public bool BtnPierceHeightMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnPierceHeightMinusID);
            set { }
        }
        public bool BtnPierceHeightMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnPierceHeightMinusID);

        public bool BtnPierceHeightPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnPierceHeightPlusID);
            set { }
        }
        public bool BtnPierceHeightPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnPierceHeightPlusID);

        /// <summary>
        /// Pierce height value; its setter publishes only when the change exceeds the shared
        /// tolerance.
        /// </summary>
        public double PierceHeight
        {
            get => _controls.GetValue(PMID.PlasmaPierceHeightID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaPierceHeightID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaPierceHeightID,
                                                 value, "")));

                RaisePropertyChanged(nameof(PierceHeight));
            }
        }

        public double PierceHeightIncValue
        {
            get => _controls.GetValue(PMID.PlasmaPierceHeightIncValID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaPierceHeightIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaPierceHeightIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(PierceHeightIncValue));
            }
        }

        public bool BtnPierceDelayMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnPierceDelayMinusID);
            set { }
        }
        public bool BtnPierceDelayMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnPierceDelayMinusID);

        public bool BtnPierceDelayPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnPierceDelayPlusID);
            set { }
        }
        public bool BtnPierceDelayPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnPierceDelayPlusID);

        /// <summary>
        /// Pierce delay value, handled in the same way as the other value properties.
        /// </summary>
        public double PierceDelay
        {
            get => _controls.GetValue(PMID.PlasmaPierceDelayID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaPierceDelayID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaPierceDelayID,
                                                 value, "")));

                RaisePropertyChanged(nameof(PierceDelay));
            }
        }

        public double PierceDelayIncValue
        {
            get => _controls.GetValue(PMID.PlasmaPierceDelayIncValID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaPierceDelayIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaPierceDelayIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(PierceDelayIncValue));
            }
        }

        public bool BtnCuttingHeightMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnCuttingHeightMinusID);
            set { }
        }
        public bool BtnCuttingHeightMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnCuttingHeightMinusID);

        public bool BtnCuttingHeightPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnCuttingHeightPlusID);
            set { }
        }
        public bool BtnCuttingHeightPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnCuttingHeightPlusID);

        /// <summary>
        /// Cutting height value; setter and getter use the same ID, which is also a key of the
        /// update map.
        /// </summary>
        public double CuttingHeight
        {
            get => _controls.GetValue(PMID.PlasmaCuttingHeightID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaCuttingHeightID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaCuttingHeightID,
                                                 value, "")));

                RaisePropertyChanged(nameof(CuttingHeight));
            }
        }

        public double CuttingHeightIncValue
        {
            get => _controls.GetValue(PMID.PlasmaCuttingHeightIncValID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaCuttingHeightIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaCuttingHeightIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(CuttingHeightIncValue));
            }
        }

        public bool BtnDurationArcTransferMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnDurationArcTransferMinusID);
            set { }
        }
        public bool BtnDurationArcTransferMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnDurationArcTransferMinusID);

        public bool BtnDurationArcTransferPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnDurationArcTransferPlusID);
            set { }
        }
        public bool BtnDurationArcTransferPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnDurationArcTransferPlusID);

        /// <summary>
        /// Duration arc transfer value; a setter write publishes an action but leaves the store to
        /// be changed elsewhere.
        /// </summary>
        public double DurationArcTransfer
        {
            get => _controls.GetValue(PMID.PlasmaDurationArcTransferID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaDurationArcTransferID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaDurationArcTransferID,
                                                 value, "")));

                RaisePropertyChanged(nameof(DurationArcTransfer));
            }
        }

        public double DurationArcTransferIncValue
        {
            get => _controls.GetValue(PMID.PlasmaDurationArcTransferIncValID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaDurationArcTransferIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaDurationArcTransferIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(DurationArcTransferIncValue));
            }
        }

        public bool BtnRapidHeightMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnRapidHeightMinusID);
            set { }
        }
        public bool BtnRapidHeightMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnRapidHeightMinusID);

        public bool BtnRapidHeightPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnRapidHeightPlusID);
            set { }
        }
        public bool BtnRapidHeightPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnRapidHeightPlusID);

        /// <summary>
        /// Rapid height value, using the same store ID for reads, publishing and update
        /// notifications.
        /// </summary>
        public double RapidHeight
        {
            get => _controls.GetValue(PMID.PlasmaRapidHeightID);
            set
            {
                // This comparison is strict, so a difference exactly equal to the tolerance counts
                // as a change and is published. The other setters drop that case.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaRapidHeightID) - value) < SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRapidHeightID,
                                                 value, "")));

                RaisePropertyChanged(nameof(RapidHeight));
            }
        }

        public double RapidHeightIncValue
        {
            get => _controls.GetValue(PMID.PlasmaRapidHeightIncValID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaRapidHeightIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaRapidHeightIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(RapidHeightIncValue));
            }
        }

        public bool BtnProbeRadiusMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnProbeRadiusMinusID);
            set { }
        }
        public bool BtnProbeRadiusMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnProbeRadiusMinusID);

        public bool BtnProbeRadiusPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnProbeRadiusPlusID);
            set { }
        }
        public bool BtnProbeRadiusPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnProbeRadiusPlusID);

        /// <summary>
        /// Probe radius value, read live from the store on every get.
        /// </summary>
        public double ProbeRadius
        {
            get => _controls.GetValue(PMID.PlasmaProbeRadiusID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaProbeRadiusID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaProbeRadiusID,
                                                 value, "")));

                RaisePropertyChanged(nameof(ProbeRadius));
            }
        }

        public double ProbeRadiusIncValue
        {
            get => _controls.GetValue(PMID.PlasmaProbeRadiusIncValID);
            set
            {
                // Tolerance check for the probe radius increment, inclusive like most setters.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaProbeRadiusIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaProbeRadiusIncValID,
                                                 value, "")));

                RaisePropertyChanged(nameof(ProbeRadiusIncValue));
            }
        }

        public bool BtnNozzleHeightMinusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnNozzleHeightMinusID);
            set { }
        }
        public bool BtnNozzleHeightMinusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnNozzleHeightMinusID);

        public bool BtnNozzleHeightPlusState
        {
            get => _controls.IsActive(PMID.PlasmaBtnNozzleHeightPlusID);
            set { }
        }
        public bool BtnNozzleHeightPlusEnabled =>
            _controls.IsEnabled(PMID.PlasmaBtnNozzleHeightPlusID);

        /// <summary>
        /// Nozzle height value, the last of the ten parameters in the command switches and the map.
        /// </summary>
        public double NozzleHeight
        {
            get => _controls.GetValue(PMID.PlasmaNozzleHeightID);
            set
            {
                if (Math.Abs(_controls.GetValue(PMID.PlasmaNozzleHeightID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaNozzleHeightID,
                                                 value, "")));

                RaisePropertyChanged(nameof(NozzleHeight));
            }
        }

        public double NozzleHeightIncValue
        {
            get => _controls.GetValue(PMID.PlasmaNozzleHeightIncValID);
            set
            {
                // Writes within the tolerance of the stored nozzle height increment are dropped,
                // so echoing the current value publishes nothing.
                if (Math.Abs(_controls.GetValue(PMID.PlasmaNozzleHeightIncValID) - value) <= SharedConstants.DoubleValueDifference)
                    return;

                ControlActionDone?.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.PlasmaNozzleHeightIncValID,
                                                 value, "")));

                // Raised after publishing so the view re-reads the increment from the store.
                RaisePropertyChanged(nameof(NozzleHeightIncValue));
            }
        }

        #endregion
    }
}
