using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    // The constructors these view models' pieces leave out: the services from the IoC container,
    // the maps from the pieces' own Build/Init methods, and the ControlsUpdated handler each piece writes.

    public partial class ProgramControlViewModel
    {
        public ProgramControlViewModel()
        {
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _previewControlViewModel = SimpleIoc.Default.GetInstance<PreviewControlViewModel>();
            _resourceDictionary = Application.Current?.Resources;
            _commandDictionary = CommandDictionary();
            _commandDictionaryFLiteralID = CommandDictionaryFLiteralID();
            _ctrlStateBindingDictionary = BindingDictionary();
            _controlsUpdatedEventHandler = controls_ControlsUpdatedEvent;
        }
    }

    public partial class FeedRateControlViewModel
    {
        public FeedRateControlViewModel()
        {
            _controlPresenter = SimpleIoc.Default.GetInstance<PmControls>();
            _ui = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _CommandBindings = getCmdBindings();
            _controlUpdatedPropNames = GetControlsPropertyAffiliation();
        }
    }

    public partial class mToolInfoControlViewModel
    {
        public mToolInfoControlViewModel()
        {
            _controls = SimpleIoc.Default.GetInstance<PmControls>();
            _initailizePropertySubscription();
            ControlsUpdatedEventHandler = mHomeControlViewModel_ControlsUpdatedEventHandler;
        }
    }

    public partial class mProbingControlViewModel
    {
        public mProbingControlViewModel()
        {
            _controls = SimpleIoc.Default.GetInstance<PmControls>();
            _keyboardManager = SimpleIoc.Default.GetInstance<KeyboardManager>();
            _propertiesToUpdateOnControlsUpdatedDict = new Dictionary<CompositeID, string[]>();
            PopulatePropertyToUpdateOnControlsUpdatedDict();
            PopulateKeyboardCommandsDict();
            ControlsUpdatedEventHandler = OnControlsUpdated;
        }
    }

    public partial class mTubeDiamControlViewModel
    {
        public mTubeDiamControlViewModel()
        {
            _controls = SimpleIoc.Default.GetInstance<PmControls>();
            setupEventListenerBindings();
            ControlsUpdatedEventHandler = Controls_ControlsUpdateEvent;
        }
    }

    public partial class SheetAlignmentViewModel
    {
        public SheetAlignmentViewModel()
        {
            controlState = SimpleIoc.Default.GetInstance<PmControls>();
            affectedPropertiesForControls = InitControlsAffectedViewModelPropertiesMap();
            commonButtonsMap = InitCommonButtonsMap();
            controlsUpdatedEventHandler = OnContolsUpdated;
        }
    }

    public partial class GCodeControlViewModel
    {
        public GCodeControlViewModel()
        {
            _localPmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _visualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _accessControlViewModel = SimpleIoc.Default.GetInstance<AccessControlViewModel>();
            _keyboardManager = SimpleIoc.Default.GetInstance<KeyboardManager>();
            _mainWindowViewModel = SimpleIoc.Default.GetInstance<MainWindowViewModel>();
            _previewControlViewModel = SimpleIoc.Default.GetInstance<PreviewControlViewModel>();
            _localizationDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            _propertyMap = BuildPropertyMap();
            _setCommandMap = BuildSetCommandMap();
            _execCommandMap = BuildExecCommandMap();
            _controlsUpdatedEventHandler = ControlsUpdated;
        }
    }

    public partial class SpindleControlViewModel
    {
        public SpindleControlViewModel()
        {
            _PmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _ClientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _commandMap = InitializeCommands();
            _viewMemberChangedMap = InitializeViewMemberCollection();
            _controlsUpdatedEventHandler = ControlUpdateEventHandler;
        }
    }

    public partial class RapidRateControlViewModel
    {
        public RapidRateControlViewModel()
        {
            pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            controlsUpdatedEventHandler = ControlsUpdatedEventSub;
        }
    }

    public partial class DiagnosticViewModel
    {
        public DiagnosticViewModel()
        {
            _Controls = SimpleIoc.Default.GetInstance<PmControls>();
            m_AccessControlViewModel = SimpleIoc.Default.GetInstance<AccessControlViewModel>();
            _observerControlMap = new Dictionary<CompositeID, string[]> { { PMID.BtnMachineEnableID, new[] { nameof(OutputControlIsEnabled) } } };
            ControlsUpdatedEventHandler = ControlsUpdated;
        }
    }
}
