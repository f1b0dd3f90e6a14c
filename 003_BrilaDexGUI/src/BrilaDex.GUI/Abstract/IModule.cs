/*
 * Sets a module's contract: calls to initialize, execute with an untyped object array and
 * deactivate, identity through a ModuleType and string ID, and events carrying control sets and
 * settings updates.
 */
using System;
using System.Collections.Generic;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Abstract
{
    public interface IModule
    {
        event EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> PMControlsReady;

        event EventHandler<SettingsUpdatedEventArgs> ModuleSettingsUpdated;

        void Initialize();

        void Execute(object[] args);

        void Deactivate();

        ModuleType GetModuleType();

        string GetID();
    }
}
