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
        public KeyboardShortcutInfo TryGetDefaultGesture(CompositeID compID)
        {
            KeyboardShortcutInfo shortcutInfo;
            if (!PMConstants.DefaultKeyboardShortcuts.TryGetValue(compID, out shortcutInfo))
            {
                ICCLNJEJEIIFPKJBENMNKFEKGKKIJJNLCBIH.Add(compID, new KeyboardShortcutInfo(
                                      new AnyKeyGesture(Key.None, ModifierKeys.None,
                                                        ShortcutActionType.Released), ModuleType.All));
                return ICCLNJEJEIIFPKJBENMNKFEKGKKIJJNLCBIH[compID];
            }
            return shortcutInfo;
        }

        private void OnClientOnClientSettingsLoaded(object o, EventArgs eventArgs)
        {
            if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Input.Shortcuts.Count < PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE.Count)
            {
                foreach (var currentShortcut in LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Input.Shortcuts)
                {
                    if (PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE.ContainsKey(currentShortcut.Key))
                        PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE[currentShortcut.Key] = currentShortcut.Value;
                }
                LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Input.Shortcuts = PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE;
            }
            else
            {
                PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Input.Shortcuts;
            }

            if (PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE != null && PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE.Count > 0)
            {
                InitializeKeysCollections();
            }
        }

        public void InitializeKeysCollections()
        {
            lock (JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB)
            {
                ClearKeyCollections();
                FillKeyCollections();
            }
        }

        public void FillKeyCollections()
        {
            foreach (var pair in PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE)
            {
                var shortcutTypes = pair.Value.ModuleRequired;
                if (shortcutTypes != ModuleType.None)
                {
                    if (!pair.Value.ModuleRequired.HasFlag(OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.LoadedModule)) continue;
                }

                FillKeyMapCollections(pair.Key, pair.Value.Gesture);
            }
        }

        public void ClearKeyCollections()
        {
            InitializeDictionaryKeys();
            LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC.Clear();
            CKFGHLMAPMGLEHFADLCOIGGALKGCCPKAINAG.Clear();
        }

        private void InitializeDictionaryKeys()
        {
            lock (JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB)
            {
                foreach (var modifier in DGAELNJPFOPHPKFPFIMMJJDBFDGABNLHIFCC.Keys)
                {
                    ResetKeyBindings(modifier);
                }

                foreach (var key in LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC.Keys)
                {
                    ResetKeyBindings(key);
                }
            }
        }

        private void FillKeyMapCollections(CompositeID iD, AnyKeyGesture keyGesture)
        {
            if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ControlsUsed.Count <= 0) return;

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
            if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.IsEnabled(iD))
            {
                if (!LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC.ContainsKey(keyGesture.Key))
                {
                    LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC.Add(keyGesture.Key, iD);
                }
            }
            else if (LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC.Keys.Contains(keyGesture.Key))
            {
                if (DEDCBEAIMOPOAABEAEPLMPHNJHNOIBOLPJFB.Contains(keyGesture.Key))
                {
                    ResetKeyBindings(keyGesture.Key);
                }
                LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC.Remove(keyGesture.Key);
            }
        }

        private void AddToPressReleaseModCollection(CompositeID iD, AnyKeyGesture keyGesture)
        {
            if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.IsEnabled(iD))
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
            lock (JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB)
            {
                foreach (var controlKey in d.Data)
                {
                    if (controlKey.ControlType.Equals(PMControlType.Command))
                    {
                        KeyboardShortcutInfo shortcutInfo = null;
                        if (PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE.TryGetValue(controlKey, out shortcutInfo))
                        {
                            if (shortcutInfo.ModuleRequired.Equals(ModuleType.All) ||
                                shortcutInfo.ModuleRequired.HasFlag(OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.LoadedModule))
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
