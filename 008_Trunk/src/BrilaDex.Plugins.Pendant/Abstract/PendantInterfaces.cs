using System;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Models;

namespace BrilaDex.Plugins.Pendant.Abstract
{
    public interface IPendantProfile
    {
        int Id { get; set; }
        string Name { get; set; }
        PendantInputType DeviceType { get; set; }
        ModuleType SupportedModules { get; set; }
    }

    public interface IPendantFunction
    {
        CompositeID FunctionID { get; set; }
        PendantControl Button { get; set; }
    }

    public interface IPendantShortcutEntity
    {
        bool IsHighlighted { get; set; }
    }

    /// <summary>
    /// A kind of pendant: finds its devices, runs the chosen one with a profile and reports its controls to the core.
    /// </summary>
    public interface IPendantController : IControllerEventsPublisher, IDisposable
    {
        IEnumerable<PendantControl> GetMappedButtons();
        IEnumerable<PendantControl> GetMappedAxes();
        IEnumerable<PendantDevice> GetAvailableDevices();
        void Activate(PendantDevice device, IPendantProfile profile);
        void Deactivate();
        void HandleControlsUpdate(ControlStatePackage info);
    }

    /// <summary>
    /// A device editor of the main window.
    /// </summary>
    public interface IPendantControllerViewModel
    {
        void Initialize(object vm);
        void HandleCurrentProfileChanged();
        void HandleAvailableControlsUpdated();
        void HandleSubscribedControlsUpdated(ControlStatePackage updatedControls);
    }

    /// <summary>
    /// A device's settings editor in the settings window.
    /// </summary>
    public interface IPendantSettingsViewModel
    {
        void Initialize(object pendantSettingsVM);
        void UpdateSettings(object settings);
        object GetSettingsToApply();
    }

    public interface IControllerEventsPublisher
    {
        event EventHandler<EventArgs<ControllerEventContext>> ControllerEventFired;
    }

    public interface IControllerEventsSubscriber
    {
        EventHandler<EventArgs<ControllerEventContext>> ControllerEventsHandler { get; }
    }

    public interface IUserEventsPublisher
    {
        event EventHandler<EventArgs<UserEventContext>> UserEventFired;
    }

    public interface IUserEventsSubscriber
    {
        EventHandler<EventArgs<UserEventContext>> UserEventsHandler { get; }
    }

    public interface ICoreEventsPublisher
    {
        event EventHandler<EventArgs<CoreEventContext>> CoreEventFired;
    }

    public interface ICoreEventsSubscriber
    {
        EventHandler<EventArgs<CoreEventContext>> CoreEventsHandler { get; }
    }
}
