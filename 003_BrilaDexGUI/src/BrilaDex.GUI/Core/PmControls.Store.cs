using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Models;
using AccStatus = BrilaDex.GUI.Models.PMAccess;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Joins the PmControls pieces: one store of controls (_allControls) under the names each piece reads it by,
    /// the locks and state the pieces share, and the members they call that no piece holds.
    /// </summary>
    public sealed partial class PmControls
    {
        private static readonly ReaderWriterLockSlim _controlsValueLocker;
        private static readonly ReaderWriterLockSlim _controlsStateLocker;
        private static readonly ReaderWriterLockSlim ControlsRwLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private static readonly ReaderWriterLockSlim AvailableControlsRwLock = new ReaderWriterLockSlim();

        private readonly Dictionary<CompositeID, ControlActionData> _availableControlsData = new Dictionary<CompositeID, ControlActionData>();
        private ClientVisualState _customVisual;

        /// <summary>
        /// Type of the camera-coupling image controls of another product: no control of this one has it.
        /// </summary>
        private const PMControlType CouplingImage = (PMControlType)byte.MaxValue;

        private Dictionary<CompositeID, IControl> _controlsByID => _allControls;
        private Dictionary<CompositeID, IControl> _availableControls => _allControls;
        private ClientVisualState _configuration => _customVisual ?? (_customVisual = SimpleIoc.Default.GetInstance<ClientVisualState>());

        /// <summary>
        /// Raised when the module has handed over the controls it uses.
        /// </summary>
        public event EventHandler Initialized;

        private void OnPmControlsReady(object sender, Shared.Models.EventArgs<HashSet<CompositeID>> e)
        {
            OnConnected(sender, e);
        }

        /// <summary>
        /// Creates one control for every id PMID declares.
        /// </summary>
        private void InitializeControls()
        {
            foreach (var property in typeof(PMID).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(CompositeID)))
            {
                var id = (CompositeID)property.GetValue(null);
                if (_allControls.ContainsKey(id))
                {
                    continue;
                }
                IControl control;
                switch (id.ControlType)
                {
                    case PMControlType.Button:
                        control = new Button(property.Name);
                        break;
                    case PMControlType.Led:
                        control = new LED(property.Name);
                        break;
                    default:
                        control = new NumVal(property.Name);
                        break;
                }
                _allControls.Add(id, control);
            }
        }

        /// <summary>
        /// Fills the controls a user can bind a shortcut or a plug-in action to (the buttons of PMID), named from the language dictionary.
        /// </summary>
        public void FillControlsAvailable(ResourceDictionary curDict)
        {
            AvailableControlsRwLock.EnterWriteLock();
            _availableControlsData.Clear();
            foreach (var pair in _allControls.Where(c => c.Key.ControlType == PMControlType.Button))
            {
                var name = curDict?[pair.Value.ControlName] as string ?? pair.Value.ControlName;
                var description = curDict?[pair.Value.ControlName + "Desc"] as string ?? name;
                _availableControlsData[pair.Key] = new ControlActionData(name, description, ControlActionFilter.None, ModuleType.All, ShortcutActionType.KeyPress);
            }
            AvailableControlsRwLock.ExitWriteLock();
        }

        /// <summary>
        /// Access this client has on the server (read-only, password required), as the server last answered.
        /// </summary>
        public AccessLevelState AccessLevel { get; private set; } = new AccessLevelState(LoginState.None);

        public void ApplyAccess(AccStatus status)
        {
            AccessLevel = new AccessLevelState((LoginState)status.Mode);
        }

        public PMControlType GetType(CompositeID id)
        {
            return id.ControlType;
        }

        private static double GetControlValue(IControl control)
        {
            return control.ControlValue;
        }

        private static void SetControlValue(IControl control, double value)
        {
            control.ControlValue = value;
        }
    }
}

namespace BrilaDex.GUI.Models
{
    using BrilaDex.GUI.Shared.Models;

    /// <summary>
    /// Access-control flags of the server's answer (AcceptAccControl).
    /// </summary>
    [System.Flags]
    public enum LoginState
    {
        None = 0,
        READONLY = 1,
        PassRequired = 2
    }

    public class AccessLevelState
    {
        public LoginState Status { get; }

        public AccessLevelState(LoginState status)
        {
            Status = status;
        }
    }

    /// <summary>
    /// Ids of the controls the PmControls rules name.
    /// </summary>
    public static class PmCompositeIDs
    {
        public static CompositeID HomingXAxisCompositeId => PMID.LEDHomingXStateID;
        public static CompositeID HomingYAxisCompositeId => PMID.LEDHomingYStateID;
        public static CompositeID HomingZAxisCompositeId => PMID.LEDHomingZStateID;
    }
}

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Holder of the control data PmControls keeps beside its store (PmControls.ControlData); nothing reads it yet.
    /// </summary>
    internal static class ControlStore
    {
        internal class Data
        {
        }
    }
}
