/*
 * Keeps the key lookup collections that link keyboard keys to command controls. When client
 * settings load, the stored shortcuts are merged into or replace RegisteredShortcuts, and the
 * collections are then cleared and refilled under m_lock. Each shortcut is filtered by the loaded
 * module and routed by gesture type: threshold gestures go into keyShortcuts, and other gestures
 * go through EnableShortcut or DisableShortcut. Control-updated events run the same routing again,
 * only for the command controls that changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Models;
using System.Windows.Input;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Constants;

namespace BrilaDex.GUI.Core
{
    public partial class KeyboardManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Uses the built-in default when one exists. Otherwise it stores a placeholder in
        /// defaultKeyShortcuts and returns it: a Released gesture with Key.None, ModuleType.All.
        /// </summary>
        public KeyboardShortcutInfo TryGetDefaultGesture(CompositeID compID)
        {
            KeyboardShortcutInfo shortcutInfo;
            if (!PMConstants.DefaultKeyboardShortcuts.TryGetValue(compID, out shortcutInfo))
            {
                defaultKeyShortcuts.Add(compID, new KeyboardShortcutInfo(
                                      new AnyKeyGesture(Key.None, ModifierKeys.None,
                                                        ShortcutActionType.Released), ModuleType.All));
                return defaultKeyShortcuts[compID];
            }
            return shortcutInfo;
        }

        private void OnClientOnClientSettingsLoaded(object o, EventArgs eventArgs)
        {
            // If settings hold fewer shortcuts than are registered, stored values overwrite
            // matching entries and the full set is written back. For example, with 10 registered
            // and 8 stored, those 8 take the stored gestures and the settings then hold all 10.
            // Otherwise the settings replace the registered set.
            if (m_pmControls.ClientSettings.Input.Shortcuts.Count < RegisteredShortcuts.Count)
            {
                foreach (var currentShortcut in m_pmControls.ClientSettings.Input.Shortcuts)
                {
                    if (RegisteredShortcuts.ContainsKey(currentShortcut.Key))
                        RegisteredShortcuts[currentShortcut.Key] = currentShortcut.Value;
                }
                m_pmControls.ClientSettings.Input.Shortcuts = RegisteredShortcuts;
            }
            else
            {
                RegisteredShortcuts = m_pmControls.ClientSettings.Input.Shortcuts;
            }

            // The settings may supply a null or empty set, and then no rebuild happens.
            if (RegisteredShortcuts != null && RegisteredShortcuts.Count > 0)
            {
                InitializeKeysCollections();
            }
        }

        public void InitializeKeysCollections()
        {
            lock (m_lock)
            {
                // Clearing before filling resets the old bindings, so removed shortcuts don't stay
                // active.
                ClearKeyCollections();
                FillKeyCollections();
            }
        }

        public void FillKeyCollections()
        {
            foreach (var pair in RegisteredShortcuts)
            {
                var shortcutTypes = pair.Value.ModuleRequired;
                // ModuleType.None means no module restriction. Any other value needs a flag
                // matching the loaded module, or the shortcut is skipped.
                if (shortcutTypes != ModuleType.None)
                {
                    if (!pair.Value.ModuleRequired.HasFlag(m_clientVisualState.LoadedModule)) continue;
                }

                FillKeyMapCollections(pair.Key, pair.Value.Gesture);
            }
        }

        public void ClearKeyCollections()
        {
            // This runs before keyShortcuts.Clear because it iterates those keys to reset their
            // bindings.
            InitializeDictionaryKeys();
            keyShortcuts.Clear();
            m_registeredAnyKeyGestures.Clear();
        }

        private void InitializeDictionaryKeys()
        {
            // C# locks are re-entrant, so taking m_lock again when called from
            // InitializeKeysCollections does not block.
            lock (m_lock)
            {
                foreach (var modifier in specialKeysDictionary.Keys)
                {
                    ResetKeyBindings(modifier);
                }

                foreach (var key in keyShortcuts.Keys)
                {
                    ResetKeyBindings(key);
                }
            }
        }

        private void FillKeyMapCollections(CompositeID iD, AnyKeyGesture keyGesture)
        {
            // Nothing is mapped while no controls are in use, or when the gesture is absent or has
            // no key.
            if (m_pmControls.ControlsUsed.Count <= 0) return;

            if (keyGesture == null) return;

            if (keyGesture.Key == Key.None) return;

            switch (keyGesture.Type)
            {
                case ShortcutActionType.Threshold:
                    AddToInputThresholdCollection(iD, keyGesture);
                    break;
                default:
                    AddToPressReleaseModCollection(iD, keyGesture);
                    break;
            }
        }

        private void AddToInputThresholdCollection(CompositeID iD, AnyKeyGesture keyGesture)
        {
            if (m_pmControls.IsEnabled(iD))
            {
                // When two controls share a key, the first one registered keeps it.
                if (!keyShortcuts.ContainsKey(keyGesture.Key))
                {
                    keyShortcuts.Add(keyGesture.Key, iD);
                }
            }
            else if (keyShortcuts.Keys.Contains(keyGesture.Key))
            {
                // For a disabled control, the key's bindings are reset if it is being previewed,
                // and the key is then dropped from the map.
                if (previewedControlActions.Contains(keyGesture.Key))
                {
                    ResetKeyBindings(keyGesture.Key);
                }
                keyShortcuts.Remove(keyGesture.Key);
            }
        }

        private void AddToPressReleaseModCollection(CompositeID iD, AnyKeyGesture keyGesture)
        {
            if (m_pmControls.IsEnabled(iD))
            {
                EnableShortcut(keyGesture);
            }
            else
            {
                DisableShortcut(keyGesture);
            }
        }

        private void OnClientOnControlUpdated(object c, EventArgs<HashSet<CompositeID>> d)
        {
            lock (m_lock)
            {
                foreach (var controlKey in d.Data)
                {
                    // Only command controls carry keyboard shortcuts here.
                    if (controlKey.ControlType.Equals(PMControlType.Command))
                    {
                        KeyboardShortcutInfo shortcutInfo = null;
                        if (RegisteredShortcuts.TryGetValue(controlKey, out shortcutInfo))
                        {
                            // Both ModuleType.All and a flag match with the loaded module pass.
                            // Disabled controls still go through FillKeyMapCollections, so their
                            // keys are removed there.
                            if (shortcutInfo.ModuleRequired.Equals(ModuleType.All) ||
                                shortcutInfo.ModuleRequired.HasFlag(m_clientVisualState.LoadedModule))
                            {
                                FillKeyMapCollections(controlKey, shortcutInfo.Gesture);
                            }
                        }
                    }
                }
            }
        }
    }
}
