/*
 * Routes key presses from every WPF window into one keyboard manager that keeps tables of
 * registered commands, shortcuts and default gestures, and raises ControlActionDone for
 * subscribers. The constructor resolves shared client state, controls and localization services
 * from the default MvvmLight container and fills empty lookup tables and a modifier map. Outside
 * the designer it then binds its handler methods to delegates, exposes them as read-only
 * properties and registers the key delegates as class handlers on Window. The instance must be
 * built before key input is expected.
 */
namespace BrilaDex.GUI.Core
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Abstract;
    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using BrilaDex.GUI.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;

    public partial class KeyboardManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        private EventHandler<EventArgs<HashSet<CompositeID>>> m_controlsUpdatedEventHandler;
        private EventHandler m_clientSettingsUpdatedEventHandler;
        private KeyEventHandler m_previewKeyDownEventHandler;
        private KeyEventHandler m_previewKeyUpEventHandler;
        private static ReaderWriterLockSlim s_RWKeyConfigLock;
        private ResourceDictionary resourceDictionary;
        private object m_lock;
        private ClientVisualState m_clientVisualState;
        private PmControls m_pmControls;
        private LocalizationManager m_localizationManager;
        private Dictionary<CompositeID, System.Windows.Input.ICommand> m_registeredCommands;
        private Dictionary<CompositeID, KeyboardShortcutInfo> m_registeredShortcuts;
        private List<AnyKeyGesture> m_registeredAnyKeyGestures;
        private Dictionary<Key, CompositeID> keyShortcuts;
        private Dictionary<Key, CMDModifiers> specialKeysDictionary;
        private Dictionary<CompositeID, GestureInfo> m_defaultGestures;
        private List<Key> previewedControlActions;
        private List<Key> preparedKeys;
        private bool isDirty;
        private Dictionary<CompositeID, KeyboardShortcutInfo> defaultKeyShortcuts;
        public Dictionary<CompositeID, GestureInfo> DefaultGestures
        {
            get
            {
                return m_defaultGestures;
            }
            set
            {
                m_defaultGestures = value;
            }
        }

        public Dictionary<CompositeID, System.Windows.Input.ICommand> RegisteredCommands
        {
            get
            {
                return m_registeredCommands;
            }
        }

        /// <summary>
        /// Copying the event into a local before the null check keeps a subscriber that detaches
        /// between the check and the call from causing a null invocation; with no subscribers
        /// nothing is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnControlActionDone(ControlAction action)
        {
            var handler = ControlActionDone;
            if (handler != null)
                handler(this, new EventArgs<ControlAction>(action));
        }

        /// <summary>
        /// Set only in SetupEventHandlers, so this and the three handler properties below stay null
        /// when the object is created by the designer.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get
            {
                return this.m_controlsUpdatedEventHandler;
            }

            private set
            {
                this.m_controlsUpdatedEventHandler = value;
            }
        }

        public EventHandler ClientSettingsUpdatedEventHandler
        {
            get
            {
                return this.m_clientSettingsUpdatedEventHandler;
            }

            private set
            {
                this.m_clientSettingsUpdatedEventHandler = value;
            }
        }

        public KeyEventHandler PreviewKeyDownEventHandler
        {
            get
            {
                return this.m_previewKeyDownEventHandler;
            }

            private set
            {
                this.m_previewKeyDownEventHandler = value;
            }
        }

        public KeyEventHandler PreviewKeyUpEventHandler
        {
            get
            {
                return this.m_previewKeyUpEventHandler;
            }

            private set
            {
                this.m_previewKeyUpEventHandler = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyboardManager()
        {
            m_lock = new object();
            // ClientVisualState, PmControls and LocalizationManager must already be registered in
            // SimpleIoc.Default when this constructor runs, since they are fetched here and not
            // later.
            this.m_clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            m_pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            this.m_localizationManager = SimpleIoc.Default.GetInstance<LocalizationManager>();
            m_registeredCommands = new Dictionary<CompositeID, System.Windows.Input.ICommand>();
            m_registeredAnyKeyGestures = new List<AnyKeyGesture>();
            keyShortcuts = new Dictionary<Key, CompositeID>();
            // Left and right variants map to the same modifier constant, so either Shift key or
            // either Ctrl key counts alike; keys not in this table have no modifier meaning here.
            this.specialKeysDictionary = new Dictionary<Key, CMDModifiers>
            {
                { Key.LeftShift, PMConstants.ShiftKeyPressed },
                { Key.RightShift, PMConstants.ShiftKeyPressed },
                { Key.LeftCtrl, PMConstants.CtrlKeyPressed },
                { Key.RightCtrl, PMConstants.CtrlKeyPressed }
            };
            m_defaultGestures = new Dictionary<CompositeID, GestureInfo>();
            previewedControlActions = new List<Key>();
            preparedKeys = new List<Key>();
            defaultKeyShortcuts = new Dictionary<CompositeID, KeyboardShortcutInfo>();
            // UsageMode is Designtime when a visual designer creates the object; skipping setup
            // there keeps global window key hooks from being installed inside the designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                SetupEventHandlers();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupEventHandlers()
        {
            // The delegates are created once and kept in properties, so the same instances are
            // handed to EventManager and exposed to callers.
            this.ControlsUpdatedEventHandler = new EventHandler<EventArgs<HashSet<CompositeID>>>(this.OnClientOnControlUpdated);
            this.ClientSettingsUpdatedEventHandler = new EventHandler(this.OnClientOnClientSettingsLoaded);
            this.PreviewKeyDownEventHandler = new KeyEventHandler(this.HandlePreviewKeyDown);
            this.PreviewKeyUpEventHandler = new KeyEventHandler(this.HandlePreviewKeyUp);
            // A class handler on Window runs for every window instance, including ones opened
            // later. Passing true makes it run even after another handler has marked the event
            // Handled. Preview events tunnel from the window down, so the manager sees a key
            // before the focused control does. Class handlers cannot be removed, so each
            // KeyboardManager built outside the designer adds another pair.
            EventManager.RegisterClassHandler(typeof(Window), System.Windows.UIElement.PreviewKeyDownEvent, PreviewKeyDownEventHandler, true);
            EventManager.RegisterClassHandler(typeof(Window), System.Windows.UIElement.PreviewKeyUpEvent, PreviewKeyUpEventHandler, true);
        }
    }
}
