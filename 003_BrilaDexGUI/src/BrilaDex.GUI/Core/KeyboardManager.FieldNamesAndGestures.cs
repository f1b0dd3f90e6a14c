using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Joins the KeyboardManager pieces: the names the pieces use for the fields declared in KeyboardManager.cs,
    /// and the members they call that no piece holds.
    /// </summary>
    public partial class KeyboardManager
    {
        private Dictionary<CompositeID, KeyboardShortcutInfo> RegisteredShortcuts
        {
            get => m_registeredShortcuts ?? (m_registeredShortcuts = PMConstants.DefaultKeyboardShortcuts);
            set => m_registeredShortcuts = value;
        }

        /// <summary>
        /// Fills the default gestures (shown and edited in the settings) from the default shortcuts,
        /// named after the controls available.
        /// </summary>
        public void FillDefaultGestures()
        {
            var available = m_pmControls.GetControlsAvailableData().GroupBy(c => c.ID).ToDictionary(g => g.Key, g => g.First());
            m_defaultGestures.Clear();
            foreach (var pair in PMConstants.DefaultKeyboardShortcuts)
            {
                available.TryGetValue(pair.Key, out var data);
                m_defaultGestures[pair.Key] = new GestureInfo(pair.Key, pair.Value, data?.Name ?? string.Empty, data?.Description ?? string.Empty);
            }
        }

        private void ResetKeyBindings(Key key)
        {
            if (previewedControlActions.Contains(key))
            {
                EvaluateAction(key, false, false);
            }
            preparedKeys.Remove(key);
        }

        private void EnableShortcut(AnyKeyGesture gesture)
        {
            AddPressedKey(gesture);
        }

        private void DisableShortcut(AnyKeyGesture gesture)
        {
            RemovePressedKey(gesture);
        }
    }
}
