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
        private static ReaderWriterLockSlim APLBHMKHFBEOFDPGGBFJEPDDNBBCAHKPEDOA { get => s_RWKeyConfigLock; set => s_RWKeyConfigLock = value; }
        private object JNEDGKBHGNNFEPCDGJKODCPNBLFBGDPOOBAB => m_lock;
        private List<Key> MIPNIEGMDDHEMIHAFPBBFBLCANDMMLKNLPBB => preparedKeys;
        private Dictionary<Key, CompositeID> LNCAPJIIIBKMOIMOCNBOKNCILHGHOEPKCAPC => keyShortcuts;
        private List<Key> DEDCBEAIMOPOAABEAEPLMPHNJHNOIBOLPJFB => previewedControlActions;
        private bool KMHPKLBEJFLOMAINIPAELELOGMKBKADLFJLO { get => isDirty; set => isDirty = value; }
        private Dictionary<Key, CMDModifiers> DGAELNJPFOPHPKFPFIMMJJDBFDGABNLHIFCC => specialKeysDictionary;
        private List<AnyKeyGesture> CKFGHLMAPMGLEHFADLCOIGGALKGCCPKAINAG => m_registeredAnyKeyGestures;
        private Dictionary<CompositeID, KeyboardShortcutInfo> PKIDBBFMONOHFADAFIAGLEEDCJDALHHFLGBE
        {
            get => m_registeredShortcuts ?? (m_registeredShortcuts = PMConstants.DefaultKeyboardShortcuts);
            set => m_registeredShortcuts = value;
        }
        private Dictionary<CompositeID, ICommand> PMEIHHAFFDCJAEFHMDNPHDNPINCNAHBOCBPM => m_registeredCommands;
        private Dictionary<CompositeID, KeyboardShortcutInfo> ICCLNJEJEIIFPKJBENMNKFEKGKKIJJNLCBIH => defaultKeyShortcuts;
        private PmControls LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK => m_pmControls;
        private ClientVisualState OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK => m_clientVisualState;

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
            if (DEDCBEAIMOPOAABEAEPLMPHNJHNOIBOLPJFB.Contains(key))
            {
                EvaluateAction(key, false, false);
            }
            MIPNIEGMDDHEMIHAFPBBFBLCANDMMLKNLPBB.Remove(key);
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
