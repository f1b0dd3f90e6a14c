/*
 * Drives a 3D toolpath preview control from WPF bindings and keeps it in step with shared machine
 * and client state. The view passes the control in through VisControlLoadedCommand, which stores
 * it and subscribes to its rendering-initialized callback. That callback wires the control's own
 * events and pushes the stored visual settings, coordinates, current item and soft limits into it,
 * once per instance. After that, sets of changed control IDs arrive through
 * ControlsUpdatedEventHandler and are turned into property-change notifications and refresh
 * commands. Settings properties write through to pmControls.ClientSettings.Visual and reapply the
 * change to the control; most calls to the control are skipped while none is loaded.
 */
namespace BrilaDex.GUI.ViewModels
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using BrilaDex.GUI.Abstract;
    using BrilaDex.GUI.Core;
    using BrilaDex.GUI.Shared.Core;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;
    using System.Windows.Media;
    using VisualizationControl;
    using Constants = BrilaDex.GUI.Constants.PMConstants;

    /// <summary>
    /// Primary view model with the following responsibilities:
    ///     - Visualization control encapsulation
    ///     - UI states
    /// </summary>
    public class PreviewControlViewModel : ViewModelBase, IControlsUpdatedEventSubscriber
    {
        #region Fields

        /// <summary>
        /// Static, so one lock is shared by every instance of this view model; it keeps the
        /// rendering-initialized setup from running twice at the same time.
        /// </summary>
        private static readonly object lockRemoveVisualizationControlsObject = new object();

        /// <summary>
        /// Built once in the constructor and handed out unchanged by ControlsUpdatedEventHandler,
        /// so a publisher can add and later remove the same delegate instance.
        /// </summary>
        private readonly EventHandler<EventArgs<HashSet<CompositeID>>> controlsUpdatedEventHandlerField;

        ////Event that notifies that control is initialized
        public event EventHandler<EventArgs<string>> NotificationSent = new EventHandler<EventArgs<string>>((o, e) => {});

        ////Event that notifies that rendering control is initialized
        private readonly RenderingInitializedEventHandler renderingInitializedEventHandler;

        #region Visual state
        /// <summary>
        /// Shared state object taken from MainCore; it holds the loaded module type, the
        /// server-busy flag and whether the preview is disabled.
        /// </summary>
        private readonly ClientVisualState clientVisualState;
        #endregion

        #region Internal visualization state

        /// <summary>
        /// This visualization control is used throughout the application
        /// </summary>
        private VisualizationUserControl visualControl = null;

        /// <summary>
        /// Shared control store, read for soft limits, axis positions and item numbers, and the
        /// owner of the client visual settings that the color and toggle properties read and write.
        /// </summary>
        private readonly PmControls pmControls;

        #endregion

        #region Internal saved settings states

        /// <summary>
        /// Backing value for BtnUp3DState; a change also raises a change notification for
        /// "Up3DText".
        /// </summary>
        private bool btnUp3DState;

        /// <summary>
        /// Backing value for MoveModeSet; false means rotate mode, because RotateModeSet is derived
        /// as its negation.
        /// </summary>
        private bool isMoveModeSet;

        #endregion

        #region Visualization commands and state actions
        /// <summary>
        /// Pattern of the command dictionary is ugly: i could not bind it to xaml
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> visualizationCommandsField;
        /// <summary>
        /// Maps each soft-limit control ID to the property names to raise when that ID arrives in a
        /// controls-updated event.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> visualizationStateChangedActionsField;
        /// <summary>
        /// Maps each control ID to the refresh command to run when that ID arrives in a
        /// controls-updated event; several IDs share one command.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> updateAfterControlsUiActionsField;

        /// <summary>
        /// A one-element set reused as the payload every time the user selects an item in the
        /// preview.
        /// </summary>
        private readonly HashSet<CompositeID> localStringNumberControls = new HashSet<CompositeID> { PMID.LocalStringNumberID };

        /// <summary>
        /// Created in the constructor before the action map is built, because the map captures
        /// these field values when it is built.
        /// </summary>
        private readonly ICommand updateSoftLimitsCommand;
        private readonly ICommand updateCurrentItemCommand;
        private readonly ICommand updateCoordinatesCommand;

        /// <summary>
        /// Each of these three builder properties may be read only while its backing field is still
        /// null, so it is read once by the constructor; a later read throws
        /// InvalidOperationException.
        /// </summary>
        private Dictionary<CompositeID, ICommand> visualizationCommands
        {
            get
            {
                if (visualizationCommandsField != null)
                {
                    throw new InvalidOperationException(string.Format("{0} is already initialized.", nameof(visualizationCommandsField)));
                }
                // Reading the command properties here creates their RelayCommand instances lazily,
                // so these entries point at the same objects the view binds to.
                return new Dictionary<CompositeID, ICommand>
                {
                    { PMID.BtnSetMoveModeID, SetMoveModeCommand },
                    { PMID.BtnSetRotateModeID, SetRotateModeCommand },
                    { PMID.BtnUp3DID, Up3DCommand },
                    { PMID.BtnDown3DID, Down3DCommand },
                    { PMID.BtnLeft3DID, Left3DCommand },
                    { PMID.BtnRight3DID, Right3DCommand },
                    { PMID.BtnReset3DID, Reset3DCommand },
                    { PMID.BtnReset3DRightID, Reset3DRightCommand },
                    { PMID.BtnReset3DForwardID, Reset3DForwardCommand },
                    { PMID.BtnReset3DPerspectiveID, Reset3DPerspectiveCommand },
                    { PMID.BtnZoom3DInID, Zoom3DInCommand },
                    { PMID.BtnZoom3DOutID, Zoom3DOutCommand }
                };
            }
        }

        private Dictionary<CompositeID, ICommand> updateAfterControlsUiActions
        {
            get
            {
                if (updateAfterControlsUiActionsField != null)
                {
                    throw new InvalidOperationException(string.Format("{0} is already initialized.", nameof(updateAfterControlsUiActionsField)));
                }
                // If the three update commands were not yet created, these entries would hold null
                // and Execute in the controls-updated handler would throw.
                return new Dictionary<CompositeID, ICommand>
                {
                    { PMID.ModelAxisXId, updateCoordinatesCommand },
                    { PMID.ModelAxisYId, updateCoordinatesCommand },
                    { PMID.ModelAxisZId, updateCoordinatesCommand },
                    { PMID.AxisSoftLimitXMinusWrkId, updateSoftLimitsCommand },
                    { PMID.AxisSoftLimitXPlusWrkId, updateSoftLimitsCommand },
                    { PMID.AxisSoftLimitYMinusWrkId, updateSoftLimitsCommand },
                    { PMID.AxisSoftLimitYPlusWrkId, updateSoftLimitsCommand },
                    { PMID.AxisSoftLimitZMinusWrkId, updateSoftLimitsCommand },
                    { PMID.AxisSoftLimitZPlusWrkId, updateSoftLimitsCommand },
                    { PMID.BtnSoftLimitsID, updateSoftLimitsCommand },
                    { PMID.CurStringNumberID, updateCurrentItemCommand }
                };
            }
        }

        private Dictionary<CompositeID, string[]> visualizationStateChangedActions
        {
            get
            {
                if (visualizationStateChangedActionsField != null)
                {
                    throw new InvalidOperationException(string.Format("{0} is already initialized.", nameof(visualizationStateChangedActionsField)));
                }
                // Every entry names a single property, so a change to one soft-limit ID raises
                // exactly one notification.
                Dictionary<CompositeID, string[]> actions = new Dictionary<CompositeID, string[]>();
                actions.Add(PMID.AxisSoftLimitXMinusWrkId, new string[] { nameof(SoftLimitXMinusWrk) });
                actions.Add(PMID.AxisSoftLimitXPlusWrkId, new string[] { nameof(SoftLimitXPlusWrk) });
                actions.Add(PMID.AxisSoftLimitYMinusWrkId, new string[] { nameof(SoftLimitYMinusWrk) });
                actions.Add(PMID.AxisSoftLimitYPlusWrkId, new string[] { nameof(SoftLimitYPlusWrk) });
                actions.Add(PMID.AxisSoftLimitZMinusWrkId, new string[] { nameof(SoftLimitZMinusWrk) });
                actions.Add(PMID.AxisSoftLimitZPlusWrkId, new string[] { nameof(SoftLimitZPlusWrk) });
                actions.Add(PMID.AxisSoftLimitAMinusWrkId, new string[] { nameof(SoftLimitAMinusWrk) });
                actions.Add(PMID.AxisSoftLimitAPlusWrkId, new string[] { nameof(SoftLimitAPlusWrk) });
                actions.Add(PMID.AxisSoftLimitBMinusWrkId, new string[] { nameof(SoftLimitBMinusWrk) });
                actions.Add(PMID.AxisSoftLimitBPlusWrkId, new string[] { nameof(SoftLimitBPlusWrk) });
                actions.Add(PMID.AxisSoftLimitCMinusWrkId, new string[] { nameof(SoftLimitCMinusWrk) });
                actions.Add(PMID.AxisSoftLimitCPlusWrkId, new string[] { nameof(SoftLimitCPlusWrk) });
                actions.Add(PMID.AxisSoftLimitUMinusWrkId, new string[] { nameof(SoftLimitUMinusWrk) });
                actions.Add(PMID.AxisSoftLimitUPlusWrkId, new string[] { nameof(SoftLimitUPlusWrk) });
                actions.Add(PMID.AxisSoftLimitVMinusWrkId, new string[] { nameof(SoftLimitVMinusWrk) });
                actions.Add(PMID.AxisSoftLimitVPlusWrkId, new string[] { nameof(SoftLimitVPlusWrk) });
                actions.Add(PMID.AxisSoftLimitWMinusWrkId, new string[] { nameof(SoftLimitWMinusWrk) });
                actions.Add(PMID.AxisSoftLimitWPlusWrkId, new string[] { nameof(SoftLimitWPlusWrk) });
                return actions;
            }
        }

        #endregion
        #endregion

        #region VisualizationCommands

        #region SetCurrentItemFromClientCommand
        public ICommand SetCurrentItemFromClientCommand
        {
            get
            {
                // Created on first read and cached, so the view and any other caller share one
                // command instance.
                return setCurrentItemFromClientCommand ?? (setCurrentItemFromClientCommand =
                    new RelayCommand<uint>(SetCurrentItemFromClientCommand_Handler));
            }
        }
        private ICommand setCurrentItemFromClientCommand;
        /// <summary>
        /// Forwards an item number sent by the client straight to the preview control, after
        /// logging it; with no control loaded the number is only logged.
        /// </summary>
        private void SetCurrentItemFromClientCommand_Handler(uint newItem)
        {
            PMExceptionHandler.LogMessage(string.Format("<SetCurrentItemFromClientCommand> {0}", newItem), PMExceptionHandler.Level.Informative, "");
            if (visualControl != null)
            {
                visualControl.SetCurrentItem(newItem);
            }
        }
        #endregion
        #region SetMoveModeCommand
        public ICommand SetMoveModeCommand
        {
            get
            {
                return setMoveModeCommand ?? (setMoveModeCommand =
                    new RelayCommand(SetMoveModeCommand_Handler));
            }
        }
        private ICommand setMoveModeCommand;
        private void SetMoveModeCommand_Handler()
        {
            // Only switches mode while a control is loaded; the setter also raises notifications
            // for RotateModeSet and "Up3DText".
            if (visualControl != null)
                MoveModeSet = true;
        }
        #endregion
        #region SetRotateModeCommand
        public ICommand SetRotateModeCommand
        {
            get
            {
                return setRotateModeCommand ?? (setRotateModeCommand =
                    new RelayCommand(SetRotateModeCommand_Handler));
            }
        }
        private ICommand setRotateModeCommand;
        private void SetRotateModeCommand_Handler()
        {
            if (visualControl != null)
                RotateModeSet = true;
        }
        #endregion
        #region Up3DCommand
        public ICommand Up3DCommand
        {
            get
            {
                return up3DCommand ?? (up3DCommand =
                    new RelayCommand(Up3D));
            }
        }
        private ICommand up3DCommand;
        /// <summary>
        /// The arrow commands share one pattern: move mode translates by VisMoveDelta, rotate mode
        /// rotates by VisRotDelta. Up translates +Y or rotates about X by -VisRotDelta, so Down
        /// mirrors it with the opposite signs.
        /// </summary>
        private void Up3D()
        {
            if (visualControl != null)
            {
                if (MoveModeSet)
                {
                    visualControl.TranslateY(Constants.VisMoveDelta);
                }
                else
                {
                    visualControl.RotateX(-Constants.VisRotDelta);
                }
            }
        }
        #endregion
        #region Down3DCommand
        public ICommand Down3DCommand
        {
            get
            {
                return down3DCommand ?? (down3DCommand =
                    new RelayCommand(Down3D));
            }
        }
        private ICommand down3DCommand;
        private void Down3D()
        {
            if (visualControl != null)
            {
                if (MoveModeSet)
                {
                    visualControl.TranslateY(-Constants.VisMoveDelta);
                }
                else
                {
                    visualControl.RotateX(Constants.VisRotDelta);
                }
            }
        }
        #endregion
        #region Left3DCommand
        public ICommand Left3DCommand
        {
            get
            {
                return left3DCommand ?? (left3DCommand =
                    new RelayCommand(Left3D));
            }
        }
        private ICommand left3DCommand;
        /// <summary>
        /// Left translates along -X in move mode, or rotates about Y by -VisRotDelta in rotate
        /// mode; Right uses the opposite signs.
        /// </summary>
        private void Left3D()
        {
            if (visualControl != null)
            {
                if (MoveModeSet)
                {
                    visualControl.TranslateX(-Constants.VisMoveDelta);
                }
                else
                {
                    visualControl.RotateY(-Constants.VisRotDelta);
                }
            }
        }
        #endregion
        #region Right3DCommand
        public ICommand Right3DCommand
        {
            get
            {
                return right3DCommand ?? (right3DCommand =
                    new RelayCommand(Right3D));
            }
        }
        private ICommand right3DCommand;
        private void Right3D()
        {
            if (visualControl != null)
            {
                if (MoveModeSet)
                {
                    visualControl.TranslateX(Constants.VisMoveDelta);
                }
                else
                {
                    visualControl.RotateY(Constants.VisRotDelta);
                }
            }
        }
        #endregion
        #region Reset3DCommand
        public ICommand Reset3DCommand
        {
            get
            {
                return reset3DCommand ?? (reset3DCommand =
                    new RelayCommand(Reset3D));
            }
        }
        private ICommand reset3DCommand;
        /// <summary>
        /// The reset commands ignore move or rotate mode and simply call the matching reset on the
        /// control.
        /// </summary>
        private void Reset3D()
        {
            if (visualControl != null)
            {
                visualControl.ResetPosition();
            }
        }
        #endregion

        #region Reset3DRightCommand
        public ICommand Reset3DRightCommand
        {
            get
            {
                return reset3DRightCommand ?? (reset3DRightCommand =
                    new RelayCommand(Reset3DRight));
            }
        }
        private ICommand reset3DRightCommand;
        private void Reset3DRight()
        {
            if (visualControl != null)
            {
                visualControl.ResetPositionRight();
            }
        }
        #endregion

        #region Reset3DForwardCommand
        public ICommand Reset3DForwardCommand
        {
            get
            {
                return reset3DForwardCommand ?? (reset3DForwardCommand =
                    new RelayCommand(Reset3DForward));
            }
        }
        private ICommand reset3DForwardCommand;
        private void Reset3DForward()
        {
            if (visualControl != null)
            {
                visualControl.ResetPositionForward();
            }
        }
        #endregion

        #region Reset3DPerspectiveCommand
        public ICommand Reset3DPerspectiveCommand
        {
            get
            {
                return reset3DPerspectiveCommand ?? (reset3DPerspectiveCommand =
                    new RelayCommand(Reset3DPerspective));
            }
        }
        private ICommand reset3DPerspectiveCommand;
        private void Reset3DPerspective()
        {
            if (visualControl != null)
            {
                visualControl.ResetPositionPerspective();
            }
        }
        #endregion

        #region Zoom3DInCommand
        public ICommand Zoom3DInCommand
        {
            get
            {
                return zoom3DInCommand ?? (zoom3DInCommand =
                    new RelayCommand(Zoom3DIn));
            }
        }
        private ICommand zoom3DInCommand;
        /// <summary>
        /// In move mode the zoom buttons zoom by VisZoomDelta; in rotate mode they roll about Z
        /// instead, with zoom in giving -VisRotDelta and zoom out giving +VisRotDelta.
        /// </summary>
        private void Zoom3DIn()
        {
            if (visualControl != null)
            {
                if (MoveModeSet)
                {
                    visualControl.Zoom(Constants.VisZoomDelta);
                }
                else
                {
                    visualControl.RotateZ(-(Constants.VisRotDelta));
                }
            }
        }
        #endregion

        #region Zoom3DOutCommand
        public ICommand Zoom3DOutCommand
        {
            get
            {
                return zoom3DOutCommand ?? (zoom3DOutCommand =
                    new RelayCommand(Zoom3DOut));
            }
        }
        private ICommand zoom3DOutCommand;
        private void Zoom3DOut()
        {
            if (visualControl != null)
            {
                if (MoveModeSet)
                {
                    visualControl.Zoom(-Constants.VisZoomDelta);
                }
                else
                {
                    visualControl.RotateZ(Constants.VisRotDelta);
                }
            }
        }
        #endregion

        #region VisControlLoadedCommand
        public ICommand VisControlLoadedCommand
        {
            get
            {
                return visControlLoadedCommand ?? (visControlLoadedCommand =
                    new RelayCommand<VisualizationUserControl>(VisControlLoadedCommand_Handler));
            }
        }
        private ICommand visControlLoadedCommand;
        /// <summary>
        /// Receives the control once the view has loaded it. A null argument clears both the local
        /// and the MainCore references and subscribes nothing.
        /// </summary>
        private void VisControlLoadedCommand_Handler(VisualizationUserControl c)
        {
            // Also published on MainCore so other code reaches the same control instance.
            MainCore.Instance.VisualControl = visualControl = c;
            if (visualControl != null)
            {
                // The setup in the rendering-initialized handler runs only after the control
                // reports that its rendering is ready, not on load.
                visualControl.SubscribeRenderingInitialized(renderingInitializedEventHandler);
            }
        }
        #endregion

        #region EnableVisualizationCommand
        public ICommand EnableVisualizationCommand
        {
            get
            {
                return enableVisualizationCommand ?? (enableVisualizationCommand =
                    new RelayCommand(EnableVisualizationCommand_Handler));
            }
        }
        private ICommand enableVisualizationCommand;
        /// <summary>
        /// Clears DisableVisual in the stored settings first, then applies it; the notification is
        /// raised only when the preview was disabled before.
        /// </summary>
        private void EnableVisualizationCommand_Handler()
        {
            pmControls.ClientSettings.Visual.DisableVisual = false;
            SetVisualizationAvailability(false);
        }
        #endregion
        #endregion
        #region Visual settings bindings

        /// <summary>
        /// Set once the rendering-initialized setup has finished, and reset to false if that
        /// callback fires with no control loaded.
        /// </summary>
        public bool IsVisualizationInitialized { get; private set; }

        /// <summary>
        /// A new brush is built on each read, so the value stays current only if
        /// BackgroundBindingColor is raised whenever BackgroundColor changes.
        /// </summary>
        public SolidColorBrush BackgroundBindingColor
        {
            get
            {
                return new SolidColorBrush(BackgroundColor);
            }
        }

        public SolidColorBrush ForegroundBindingColor
        {
            get
            {
                return new SolidColorBrush(FeedColor);
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCBackgroundColor;
            }
            set
            {
                // Each color setter stores its value and then reapplies the whole six-color theme,
                // since the control takes colors only as one Theme object.
                pmControls.ClientSettings.Visual.VCBackgroundColor = value;
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                RaisePropertyChanged(() => BackgroundColor);
                RaisePropertyChanged(() => BackgroundBindingColor);
            }
        }

        /// <summary>
        /// Setting FeedColor also raises ForegroundBindingColor, whose brush is built from the feed
        /// color.
        /// </summary>
        public Color FeedColor
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCFeedColor;
            }
            set
            {
                pmControls.ClientSettings.Visual.VCFeedColor = value;
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                RaisePropertyChanged(() => FeedColor);
                RaisePropertyChanged(() => ForegroundBindingColor);
            }
        }

        public Color RapidColor
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCRapidColor;
            }
            set
            {
                pmControls.ClientSettings.Visual.VCRapidColor = value;
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                RaisePropertyChanged(() => RapidColor);
            }
        }

        public Color SpindleColor
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCSpindleColor;
            }
            set
            {
                pmControls.ClientSettings.Visual.VCSpindleColor = value;
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                RaisePropertyChanged(() => SpindleColor);
            }
        }

        public Color SoftLimitsColor
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCSoftLimitsColor;
            }
            set
            {
                pmControls.ClientSettings.Visual.VCSoftLimitsColor = value;
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                RaisePropertyChanged(() => SoftLimitsColor);
            }
        }

        public Color StartPointColor
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCStartPointColor;
            }
            set
            {
                pmControls.ClientSettings.Visual.VCStartPointColor = value;
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                RaisePropertyChanged(() => StartPointColor);
            }
        }

        /// <summary>
        /// The boolean settings act only when the value really changes, so setting the same value
        /// again neither calls the control nor raises a notification.
        /// </summary>
        public bool IsGridVisible
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCShowGrid;
            }
            set
            {
                if (value != pmControls.ClientSettings.Visual.VCShowGrid)
                {
                    pmControls.ClientSettings.Visual.VCShowGrid = value;
                    ToggleVCGrid(value);
                    RaisePropertyChanged(() => IsGridVisible);
                }
            }
        }

        public bool ShowStartPoint
        {
            get
            {
                return pmControls.ClientSettings.Visual.ShowStartPoint;
            }
            set
            {
                if (value != pmControls.ClientSettings.Visual.ShowStartPoint)
                {
                    pmControls.ClientSettings.Visual.ShowStartPoint = value;
                    ToggleShowStartPoint(value);
                    RaisePropertyChanged(() => ShowStartPoint);
                }
            }
        }

        public bool IsCrosshairVisible
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCShowCrosshair;
            }
            set
            {
                if (pmControls.ClientSettings.Visual.VCShowCrosshair != value)
                {
                    pmControls.ClientSettings.Visual.VCShowCrosshair = value;
                    ToggleVCCrosshair(value);
                    RaisePropertyChanged(() => IsCrosshairVisible);
                }
            }
        }

        public bool FollowPathModeSet
        {
            get
            {
                return pmControls.ClientSettings.Visual.VCFollowPath;
            }
            set
            {
                if (value != pmControls.ClientSettings.Visual.VCFollowPath)
                {
                    pmControls.ClientSettings.Visual.VCFollowPath = value;
                    ToggleVCFollowPath(value);
                    RaisePropertyChanged(() => FollowPathModeSet);
                }
            }
        }
        #endregion
        #region VisualizationQuality-bindings

        /// <summary>
        /// Like the boolean settings, it is written and pushed to the control only when it differs
        /// from the stored quality.
        /// </summary>
        public VisualizationUserControl.VisualizationQuality VisualizationQuality
        {
            get
            {
                return pmControls.ClientSettings.Visual.VisualizationQuality;
            }
            set
            {
                if (value != pmControls.ClientSettings.Visual.VisualizationQuality)
                {
                    pmControls.ClientSettings.Visual.VisualizationQuality = value;
                    ToggleVCVisQuality(value);
                    RaisePropertyChanged(() => VisualizationQuality);
                }
            }
        }
        #endregion

        /// <summary>
        /// The setter raises RotateModeSet and "Up3DText" after storing the value, since
        /// RotateModeSet is derived from this flag.
        /// </summary>
        public bool MoveModeSet
        {
            get
            {
                return isMoveModeSet;
            }
            set
            {
                isMoveModeSet = value;
                RaisePropertyChanged(() => RotateModeSet);
                RaisePropertyChanged("Up3DText");
            }
        }

        /// <summary>
        /// Derived from MoveModeSet; setting it to true stores false in the move flag, so exactly
        /// one of the two modes is active at any time.
        /// </summary>
        public bool RotateModeSet
        {
            get
            {
                return !MoveModeSet;
            }
            set
            {
                // The MoveModeSet setter already raises both notifications, so they are raised a
                // second time here.
                MoveModeSet = !value;
                RaisePropertyChanged(() => RotateModeSet);
                RaisePropertyChanged("Up3DText");
            }
        }

        public bool BtnUp3DState
        {
            get
            {
                return btnUp3DState;
            }
            set
            {
                btnUp3DState = value;
                RaisePropertyChanged("Up3DText");
            }
        }

        /// <summary>
        /// Asks the control on every read; with no control loaded the answer is false.
        /// </summary>
        public bool AreSoftLimitsExceeded
        {
            get
            {
                return visualControl?.AreSoftLimitsExceeded() ?? false;
            }
        }
        #region Soft limits Wrk Observables
        /// <summary>
        /// These read-only properties read the current working soft limits from pmControls on every
        /// get; the controls-updated handler raises their names when the matching IDs change.
        /// </summary>
        public double SoftLimitXMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitXMinusWrkId);
            }
        }

        public double SoftLimitXPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitXPlusWrkId);
            }
        }

        public double SoftLimitYMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitYMinusWrkId);
            }
        }

        public double SoftLimitYPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitYPlusWrkId);
            }
        }

        public double SoftLimitZMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitZMinusWrkId);
            }
        }

        public double SoftLimitZPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitZPlusWrkId);
            }
        }

        public double SoftLimitAMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitAMinusWrkId);
            }
        }

        public double SoftLimitAPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitAPlusWrkId);
            }
        }

        public double SoftLimitBMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitBMinusWrkId);
            }
        }

        public double SoftLimitBPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitBPlusWrkId);
            }
        }

        public double SoftLimitCMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitCMinusWrkId);
            }
        }

        public double SoftLimitCPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitCPlusWrkId);
            }
        }

        public double SoftLimitUMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitUMinusWrkId);
            }
        }

        public double SoftLimitUPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitUPlusWrkId);
            }
        }

        public double SoftLimitVMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitVMinusWrkId);
            }
        }

        public double SoftLimitVPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitVPlusWrkId);
            }
        }

        public double SoftLimitWMinusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitWMinusWrkId);
            }
        }

        public double SoftLimitWPlusWrk
        {
            get
            {
                return pmControls.GetValue(PMID.AxisSoftLimitWPlusWrkId);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Works only if initialized
        /// </summary>
        private void SetSoftLimitsFromPmControls()
        {
            // Pushes the soft limits to the control if soft limits are switched on; otherwise it
            // tells the control limits are off. All 18 values are read and logged, but only the X,
            // Y and Z pairs reach the control.
            float softLimitXMinusWrk;
            float softLimitXPlusWrk;
            float softLimitYMinusWrk;
            float softLimitYPlusWrk;
            float softLimitZMinusWrk;
            float softLimitZPlusWrk;

            float softLimitAMinusWrk;
            float softLimitAPlusWrk;
            float softLimitBMinusWrk;
            float softLimitBPlusWrk;
            float softLimitCMinusWrk;
            float softLimitCPlusWrk;

            float softLimitUMinusWrk;
            float softLimitUPlusWrk;
            float softLimitVMinusWrk;
            float softLimitVPlusWrk;
            float softLimitWMinusWrk;
            float softLimitWPlusWrk;
            
            // The BtnSoftLimitsID state decides the branch; when it is inactive no limit value is
            // read at all.
            if (pmControls.IsActive(PMID.BtnSoftLimitsID))
            {
                // The double values are narrowed to float for logging and for the control.
                softLimitXMinusWrk = (float)SoftLimitXMinusWrk;
                softLimitXPlusWrk = (float)SoftLimitXPlusWrk;
                softLimitYMinusWrk = (float)SoftLimitYMinusWrk;
                softLimitYPlusWrk = (float)SoftLimitYPlusWrk;
                softLimitZMinusWrk = (float)SoftLimitZMinusWrk;
                softLimitZPlusWrk = (float)SoftLimitZPlusWrk;

                softLimitAMinusWrk = (float)SoftLimitAMinusWrk;
                softLimitAPlusWrk = (float)SoftLimitAPlusWrk;
                softLimitBMinusWrk = (float)SoftLimitBMinusWrk;
                softLimitBPlusWrk = (float)SoftLimitBPlusWrk;
                softLimitCMinusWrk = (float)SoftLimitCMinusWrk;
                softLimitCPlusWrk = (float)SoftLimitCPlusWrk;

                softLimitUMinusWrk = (float)SoftLimitUMinusWrk;
                softLimitUPlusWrk = (float)SoftLimitUPlusWrk;
                softLimitVMinusWrk = (float)SoftLimitVMinusWrk;
                softLimitVPlusWrk = (float)SoftLimitVPlusWrk;
                softLimitWMinusWrk = (float)SoftLimitWMinusWrk;
                softLimitWPlusWrk = (float)SoftLimitWPlusWrk;

                // Logged even with no control loaded, so it records what would be applied.
                PMExceptionHandler.LogMessage(
                    string.Format(
                        "Applying setting limits from control logic: X[{0},{1}], Y[{2},{3}], Z[{4},{5}]",
                        softLimitXMinusWrk, softLimitXPlusWrk, softLimitYMinusWrk, softLimitYPlusWrk, softLimitZMinusWrk, softLimitZPlusWrk) +
                    string.Format(
                        Environment.NewLine + "A[{0},{1}], B[{2},{3}], C[{4},{5}]",
                        softLimitAMinusWrk, softLimitAPlusWrk, softLimitBMinusWrk, softLimitBPlusWrk, softLimitCMinusWrk, softLimitCPlusWrk) +
                    string.Format(
                        Environment.NewLine + "U[{0},{1}], V[{2},{3}], W[{4},{5}].",
                        softLimitUMinusWrk, softLimitUPlusWrk, softLimitVMinusWrk, softLimitVPlusWrk, softLimitWMinusWrk, softLimitWPlusWrk),
                    PMExceptionHandler.Level.Informative, "");

                ////Set initial state if available
                if (visualControl != null)
                {
                    // Only the six linear limits are passed; the A, B, C, U, V and W values do not
                    // reach the control here.
                    visualControl.SetCurrentLimits(softLimitXMinusWrk, softLimitXPlusWrk, softLimitYMinusWrk, softLimitYPlusWrk, softLimitZMinusWrk, softLimitZPlusWrk);
                }
            }
            else
            {
                if (visualControl != null)
                {
                    visualControl.SetLimitsDisabled();
                }
            }
        }

        /// <summary>
        /// Builds a Theme from the six stored colors in a fixed order: background, feed, rapid,
        /// spindle, soft limits, start point. Does nothing beyond logging while no control is
        /// loaded.
        /// </summary>
        private void ApplyVisualSettingsToControl(BrilaDex.GUI.Models.VisualSettings visualSettings)
        {
            PMExceptionHandler.LogMessage("<ApplyVisualSettingsToControl> applying...", PMExceptionHandler.Level.Informative, "");
            if (visualControl != null)
            {
                visualControl.ApplyTheme(
                    new VisualizationControl.ThemesManager.Theme(
                        visualSettings.VCBackgroundColor,
                        visualSettings.VCFeedColor,
                        visualSettings.VCRapidColor,
                        visualSettings.VCSpindleColor,
                        visualSettings.VCSoftLimitsColor,
                        visualSettings.VCStartPointColor));
            }
        }

        /// <summary>
        /// True selects the Surface mode and false the Net mode.
        /// </summary>
        private void SetSurfaceMode(bool useSurface)
        {
            PMExceptionHandler.LogMessage("<SetSurfaceMode> applying...", PMExceptionHandler.Level.Informative, "");
            visualControl?.SetSurfaceMode(useSurface ? SurfaceMode.Surface : SurfaceMode.Net);
        }

        private void ToggleVCGrid(bool ToggleVCGridValue)
        {
            PMExceptionHandler.LogMessage("<ToggleVCGrid>", PMExceptionHandler.Level.Informative, "");
            if (visualControl != null)
            {
                visualControl.SetShowNet(ToggleVCGridValue);
            }
        }

        private void ToggleShowStartPoint(bool c)
        {
            PMExceptionHandler.LogMessage("<ToggleShowStartPoint> applying...", PMExceptionHandler.Level.Informative, "");
            if (visualControl != null)
            {
                visualControl.SetShowStarPoint(c);
            }
        }

        private void ToggleVCCrosshair(bool toggleVCCrosshairValue)
        {
            PMExceptionHandler.LogMessage("<ToggleVCCrosshair>", PMExceptionHandler.Level.Informative, "");
            if (visualControl != null)
            {
                visualControl.SetShowCrosshair(toggleVCCrosshairValue);
            }
        }

        private void ToggleVCFollowPath(bool ToggleVCValue)
        {
            PMExceptionHandler.LogMessage("<ToggleVCFollowPath>", PMExceptionHandler.Level.Informative, "");
            if (visualControl != null)
            {
                visualControl.SetFollowPath(ToggleVCValue);
            }
        }

        /// <summary>
        /// Switches the control into plasma mode when the loaded module flags include Wire or
        /// WireLaser; for any other module nothing is changed here.
        /// </summary>
        private void VisualControlApplyAfterInitialized()
        {
            PMExceptionHandler.LogMessage("<VisControl_Loaded_Handler>", PMExceptionHandler.Level.Informative, "");
            // HasFlag tests flags, so a module value combining Wire with other flags also
            // qualifies.
            if (clientVisualState.LoadedModule.HasFlag(ModuleType.Wire) ||
                clientVisualState.LoadedModule.HasFlag(ModuleType.WireLaser))
            {
                visualControl?.SetPlasmaMode(true);
            }
        }

        /// <summary>
        /// Reads the X, Y and Z model positions, sends them to the control, and then refreshes the
        /// current item, so a coordinate update always carries the matching item number.
        /// </summary>
        private void SetCurrentCoordinatesFromControl()
        {
            float x = 0.0f;
            float y = 0.0f;
            float z = 0.0f;

            // The values are read even when no control is loaded; only the push to the control is
            // skipped.
            x = (float)pmControls.GetValue(PMID.ModelAxisXId);
            y = (float)pmControls.GetValue(PMID.ModelAxisYId);
            z = (float)pmControls.GetValue(PMID.ModelAxisZId);
            if (visualControl != null)
            {
                visualControl.SetCurrentCoordinates(x, y, z);
            }
            SetCurrentItemFromControls();
        }

        /// <summary>
        /// Sends the current item number from pmControls to the control.
        /// </summary>
        private void SetCurrentItemFromControls()
        {
            // The double value is truncated toward zero, so 12.7 becomes item 12.
            uint currentItem = (uint)pmControls.GetValue(PMID.CurStringNumberID);
            if (visualControl != null)
            {
                visualControl.SetCurrentItem(currentItem);
            }
        }

        /// <summary>
        /// Tells the view to re-read every settings-backed property after the settings were
        /// replaced as a whole.
        /// </summary>
        private void RaiseVisualizationBasedPropertyChanged()
        {
            RaisePropertyChanged(() => BackgroundColor);
            RaisePropertyChanged(() => BackgroundBindingColor);
            RaisePropertyChanged(() => ForegroundBindingColor);
            RaisePropertyChanged(() => IsGridVisible);
            RaisePropertyChanged(() => IsCrosshairVisible);
            RaisePropertyChanged(() => SoftLimitsColor);
            RaisePropertyChanged(() => RapidColor);
            RaisePropertyChanged(() => FeedColor);
            RaisePropertyChanged(() => SpindleColor);
            RaisePropertyChanged(() => StartPointColor);
            RaisePropertyChanged(() => ShowStartPoint);
        }

        /// <summary>
        /// Sends the chosen quality to the control after logging it.
        /// </summary>
        private void ToggleVCVisQuality(VisualizationUserControl.VisualizationQuality c)
        {
            PMExceptionHandler.LogMessage(string.Format("<ToggleVCVisQuality> setting to visualControl: {0}", c.ToString()), PMExceptionHandler.Level.Error, "");
            if (visualControl != null)
            {
                visualControl.SetVisualizationQuality(c);
            }
        }

        /// <summary>
        /// Applies a full settings object: availability first, then, when the preview is enabled,
        /// surface mode, grid, start point, crosshair, follow path, quality, item selection and
        /// theme, and finally the view notifications.
        /// </summary>
        internal void ApplyVisualSettingsToViewModel(BrilaDex.GUI.Models.VisualSettings settings)
        {
            // Runs before the early return, so disabling the preview still cancels model loading.
            SetVisualizationAvailability(settings.DisableVisual);
            // While the preview is disabled the control keeps its old settings and the view gets
            // no notifications.
            if (clientVisualState.VisualDisabled)
            {
                return;
            }

            SetSurfaceMode(settings.VCSetSurfaceMode);

            ToggleVCGrid(settings.VCShowGrid);

            ToggleShowStartPoint(settings.ShowStartPoint);

            ToggleVCCrosshair(settings.VCShowCrosshair);

            ToggleVCFollowPath(settings.VCFollowPath);

            ToggleVCVisQuality(settings.VisualizationQuality);

            SetItemSelectionEnabled(settings.ItemSelectionEnabled);

            // Uses the settings argument, not pmControls.ClientSettings.Visual, so the theme comes
            // from the object passed in.
            ApplyVisualSettingsToControl(settings);

            RaiseVisualizationBasedPropertyChanged();
        }

        #region Handlers

        /// <summary>
        /// Receives the set of changed control IDs. It first raises notifications for changed
        /// soft-limit properties, then runs the refresh commands for changed coordinate, limit and
        /// item IDs.
        /// </summary>
        private void PreviewControlViewModel_ControlsUpdatedEventHandler_Handler(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            // Walks the map keys rather than the incoming set, so IDs without an entry are
            // ignored; an empty set does nothing.
            foreach (CompositeID key in visualizationStateChangedActionsField.Keys)
            {
                if (e.Data.Contains(key))
                {
                    for (int i = 0; i < visualizationStateChangedActionsField[key].Length; i++)
                    {
                        RaisePropertyChanged(visualizationStateChangedActionsField[key][i]);
                    }
                }
            }

            // One command is run per matching key, so if three soft-limit IDs changed together
            // SetSoftLimitsFromPmControls runs three times.
            foreach (CompositeID key in updateAfterControlsUiActionsField.Keys)
            {
                if (e.Data.Contains(key))
                {
                    // The refresh commands take no parameter, so null is passed.
                    updateAfterControlsUiActionsField[key].Execute(null);
                }
            }
        }

        /// <summary>
        /// Runs the one-time setup when the control reports that rendering is ready: it wires the
        /// control's events, pushes all stored settings and state, and announces readiness. Repeat
        /// calls return early.
        /// </summary>
        private void PreviewControlViewModel_RenderingInitialized_Handler()
        {
            lock (lockRemoveVisualizationControlsObject)
            {
                // With no control the flag is cleared, so a later callback with a loaded control
                // can run the full setup again.
                if (visualControl == null)
                {
                    IsVisualizationInitialized = false;
                    return;
                }

                if (IsVisualizationInitialized)
                {
                    return;
                }

                // Removing before adding ensures each handler stays attached only once, even when
                // the setup runs again for the same control.
                visualControl.RenderingFollowPathChanged -= PreviewControlViewModel_VisInitialized_Handler;
                visualControl.RenderingFollowPathChanged += PreviewControlViewModel_VisInitialized_Handler;
                visualControl.RenderingItemSelected -= PreviewControlViewModel_RenderingItemSelected_Handler;
                visualControl.RenderingItemSelected += PreviewControlViewModel_RenderingItemSelected_Handler;
                visualControl.RenderingDataLoaded -= PreviewControlViewModel_VisLoaded_Handler;
                visualControl.RenderingDataLoaded += PreviewControlViewModel_VisLoaded_Handler;

                // These calls repeat most of ApplyVisualSettingsToViewModel, but they skip
                // visualization quality and the availability check.
                ApplyVisualSettingsToControl(pmControls.ClientSettings.Visual);
                SetSurfaceMode(pmControls.ClientSettings.Visual.VCSetSurfaceMode);
                ToggleVCGrid(pmControls.ClientSettings.Visual.VCShowGrid);
                ToggleShowStartPoint(pmControls.ClientSettings.Visual.ShowStartPoint);
                ToggleVCCrosshair(pmControls.ClientSettings.Visual.VCShowCrosshair);
                ToggleVCFollowPath(pmControls.ClientSettings.Visual.VCFollowPath);
                // Plasma mode is checked after the other settings, and the coordinates and limits
                // are pushed only after the theme and display options.
                VisualControlApplyAfterInitialized();
                SetCurrentCoordinatesFromControl();
                SetSoftLimitsFromPmControls();
                SetItemSelectionEnabled(pmControls.ClientSettings.Visual.ItemSelectionEnabled);

                // Readiness is announced only while the preview is enabled;
                // SetVisualizationAvailability raises the same notification later when it is
                // enabled.
                if (!clientVisualState.VisualDisabled)
                {
                    BrilaDex.GUI.Shared.Helpers.ExtensionMethods.Raise(NotificationSent, this, new EventArgs<string>(Constants.VisualizationControlInitialized));
                }

                // Set last, inside the lock, so a concurrent callback that waited on the lock sees
                // the setup as done.
                IsVisualizationInitialized = true;
            }
        }

        /// <summary>
        /// Will check client state here if can send message.
        /// May restrict sending in case of of updating as well
        /// </summary>
        private void PreviewControlViewModel_RenderingItemSelected_Handler(uint item)
        {
            // Item selections made in the preview while the server is busy are dropped rather than
            // queued.
            if (!clientVisualState.ServerIsBusy)
            {
                // The stored value is the control's item index plus one, so the first item, index
                // 0, is stored as 1.
                pmControls.SetValue(PMID.LocalStringNumberID, item + 1u);
                // Announces the change through MainCore's update handler, passing the one-element
                // set holding LocalStringNumberID.
                MainCore.Instance.UpdateControlInsideClientEventHandler.Invoke(this, new EventArgs<HashSet<CompositeID>>(localStringNumberControls));
            }
        }

        #region Initializers

        /// <summary>
        /// After the control finishes loading model data, it marks the current item again, since
        /// the item number may have been set before the data was present.
        /// </summary>
        private void PreviewControlViewModel_VisLoaded_Handler(System.IO.Stream stream)
        {
            PMExceptionHandler.LogMessage("<PreviewControlViewModel_VisLoaded_Handler>", PMExceptionHandler.Level.Informative, "");
            SetCurrentItemFromControls();
        }

        /// <summary>
        /// Mirrors the control's follow-path state back into the settings; the setter then pushes
        /// it to the control again only when it differs from the stored value.
        /// </summary>
        private void PreviewControlViewModel_VisInitialized_Handler(bool isFollowPathSet)
        {
            FollowPathModeSet = isFollowPathSet;
        }

        #endregion
        #region Setters

        /// <summary>
        /// Forwarded only while a control is loaded.
        /// </summary>
        private void SetItemSelectionEnabled(bool ItemSelectionEnabledValue)
        {
            visualControl?.SetItemSelectionEnabled(ItemSelectionEnabledValue);
        }

        /// <summary>
        /// Acts only on a real change: disabling cancels any model load in progress, and enabling
        /// raises the readiness notification. Setting the current state again does nothing.
        /// </summary>
        private void SetVisualizationAvailability(bool DisableVisual)
        {
            if (clientVisualState.VisualDisabled != DisableVisual)
            {
                clientVisualState.VisualDisabled = DisableVisual;

                if (clientVisualState.VisualDisabled)
                {
                    visualControl?.CancelLoadModel();
                }
                else
                {
                    BrilaDex.GUI.Shared.Helpers.ExtensionMethods.Raise(NotificationSent, this, new EventArgs<string>(Constants.VisualizationControlInitialized));
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Ctor
        /// <summary>
        /// Main View Model constructor
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public PreviewControlViewModel()
        {
            #region non-df

            #region event-handlers initialization
            // These handlers are created before anything else because the control and the external
            // publisher are given these delegates later.
            renderingInitializedEventHandler = PreviewControlViewModel_RenderingInitialized_Handler;
            controlsUpdatedEventHandlerField = PreviewControlViewModel_ControlsUpdatedEventHandler_Handler;
            #endregion

            #region state initialization

            // Taken before the builder properties run; the command builders reach only the lazily
            // created commands, not this state.
            clientVisualState = MainCore.Instance.ClientVisualState;

            // The three refresh commands must exist before updateAfterControlsUiActions is read
            // two statements below, since that map stores their values.
            updateSoftLimitsCommand = new RelayCommand(SetSoftLimitsFromPmControls);
            updateCurrentItemCommand = new RelayCommand(SetCurrentItemFromControls);
            updateCoordinatesCommand = new RelayCommand(SetCurrentCoordinatesFromControl);

            // Each builder is read once here while its field is still null; reading it again later
            // throws.
            visualizationCommandsField = visualizationCommands;

            visualizationStateChangedActionsField = visualizationStateChangedActions;

            updateAfterControlsUiActionsField = updateAfterControlsUiActions;

            // Assigned last, which works because no builder or command reads pmControls during
            // construction; the commands read it only when they run.
            pmControls = MainCore.Instance.PmControls;
            #endregion

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the handler created in the constructor, returning the same delegate on every
        /// read so it can be removed again with an equal reference.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get
            {
                return controlsUpdatedEventHandlerField;
            }
        }

        #endregion
    }
}
