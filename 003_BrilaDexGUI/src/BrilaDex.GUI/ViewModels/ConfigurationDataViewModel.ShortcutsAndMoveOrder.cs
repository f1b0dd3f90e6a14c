/*
 * Edits keyboard shortcuts, reorders the axis move order and user macros, and toggles which
 * shortcut groups are expanded. While a hotkey is edited, HotkeyKeyDown rebuilds the gesture text
 * in GestureTextBuilder from the held modifiers and the captured key. EndHotkeyEdit then either
 * restores the original text or parses it into SelectedGesture and writes it into the local client
 * settings through ChangeShortcuts. Axis moves keep _selectedAxisIndex, the ListBox selection,
 * AxisToMove and the server PrepMoveOrder string in step with AxisMoveOrder.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Constants;
using ShortcutGroup = BrilaDex.GUI.Enumerations.ShortcutGroup;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using System.Windows.Input;
using System.Windows.Controls;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Abstract;
using System.Text;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel
        : ViewModelBase,
            IControlsUpdatedEventSubscriber,
            IControlActionEventPublisher
    {
        internal void HotkeyKeyDown(KeyEventArgs e)
        {
            // Alt combinations arrive as Key.System with the real key in SystemKey, so the key is
            // unwrapped before it is looked up.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;

            // A key that is not allowed puts back the text saved before it, clears that copy, and
            // is marked handled so the text box does not insert it.
            if (!PMConstants.ShortcutKeysAvailable.ContainsKey(key))
            {
                SelectedGesture.GestureToEdit = _textBeforeUnavailableKey;
                _textBeforeUnavailableKey = string.Empty;
                e.Handled = true;
                return;
            }

            // Pressing the captured key freezes the text built so far, and from then on
            // _capturedText is shown whatever else is pressed.
            if (key == _capturedKey)
            {
                _isCapturing = true;
                _capturedText = GestureTextBuilder.ToString();
            }

            // Until capture starts, the text is rebuilt from scratch on each press: first the
            // modifier part, then the captured key's name if one is set.
            if (!_isCapturing)
            {
                GestureTextBuilder.Clear();
                if (Keyboard.Modifiers != ModifierKeys.None)
                    SetNewInputGestureKeys(GestureTextBuilder, Keyboard.Modifiers);
                if (_capturedKey != Key.None)
                    GestureTextBuilder.Append(_capturedKey.ToString());
            }

            SelectedGesture.GestureToEdit = _isCapturing
                ? _capturedText
                : GestureTextBuilder.ToString();
            e.Handled = true;
        }

        internal void EndHotkeyEdit(bool cancel)
        {
            // With no gesture selected there is nothing to restore or save.
            if (SelectedGesture == null)
                return;

            // Cancelling restores the text from when the edit began and clears that copy so a
            // later cancel cannot reuse it.
            if (cancel)
            {
                SelectedGesture.GestureToEdit = _originalGestureText;
                _originalGestureText = string.Empty;
                return;
            }

            // The text is parsed into the gesture first because ChangeShortcuts copies
            // item.Gesture.
            GestureTextParser.TextParser.ApplyGestureText(SelectedGesture, true);
            var gesturesToChange = new List<GestureInfo> { SelectedGesture };
            ChangeShortcuts(gesturesToChange);
        }

        /// <summary>
        /// Only the local settings copy changes. An existing ID gets the new gesture and an unknown
        /// ID gets a new entry; if an ID appears twice, the later item's gesture remains.
        /// </summary>
        public void ChangeShortcuts(List<GestureInfo> gesturesToChange)
        {
            foreach (var item in gesturesToChange)
            {
                if (ClientSettingsLocalCopy.Input.Shortcuts.ContainsKey(item.ID))
                    ClientSettingsLocalCopy.Input.Shortcuts[item.ID].Gesture = item.Gesture;
                else
                    ClientSettingsLocalCopy.Input.Shortcuts.Add(item.ID, new KeyboardShortcutInfo(item.Gesture, item.ModuleRequired));
            }
        }

        internal void AxisMoveOrderSelectionChanged(object selectedIndex)
        {
            // An index of -1 means nothing is selected, so the stored index and AxisToMove keep
            // their previous values.
            int index = (int)selectedIndex;
            if (index > -1)
            {
                _selectedAxisIndex = index;
                AxisToMove = AxisMoveOrder[_selectedAxisIndex];
            }
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void MoveAxisDown(object listBox)
        {
            ListBox axisList = (ListBox)listBox;
            // The selected axis swaps with the next one and the index follows it. For example,
            // with IDs X, Y, Z and index 0, the order becomes Y, X, Z, the index becomes 1 and
            // PrepMoveOrder becomes "YXZ".
            HelperMethods.Swap<AxisOrderItem>(AxisMoveOrder, _selectedAxisIndex, _selectedAxisIndex + 1);
            _selectedAxisIndex++;
            axisList.SelectedIndex = _selectedAxisIndex;
            AxisToMove = AxisMoveOrder[_selectedAxisIndex];
            ServerSettingsLocalCopy.Server.PrepMoveOrder = BuildMoveOrderString();
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void MoveAxisUp(object listBox)
        {
            ListBox axisList = (ListBox)listBox;
            // This mirrors MoveAxisDown, swapping with the previous item and moving the index back
            // by one.
            HelperMethods.Swap<AxisOrderItem>(AxisMoveOrder, _selectedAxisIndex, _selectedAxisIndex - 1);
            _selectedAxisIndex--;
            axisList.SelectedIndex = _selectedAxisIndex;
            AxisToMove = AxisMoveOrder[_selectedAxisIndex];
            ServerSettingsLocalCopy.Server.PrepMoveOrder = BuildMoveOrderString();
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        /// <summary>
        /// The IDs are joined in list order with no separator, so each ID's length defines how the
        /// string splits.
        /// </summary>
        private string BuildMoveOrderString()
        {
            var moveOrder = new StringBuilder();
            foreach (var axis in AxisMoveOrder)
            {
                moveOrder.Append(axis.ID);
            }
            return moveOrder.ToString();
        }

        internal void OnViewClosing()
        {
            // Closing the view with unsaved changes discards them, and removing the handler stops
            // current-item updates from reaching this instance.
            if (IsChanged)
                CancelSettings();
            _allDevicesView.CurrentChanged -= new EventHandler(OnDevicesCurrentChanged);
        }

        internal void ToggleAllShortcutGroups()
        {
            // If any group is expanded, all are collapsed; otherwise the flags become the bitwise
            // complement of None, which sets every bit that None lacks.
            if (_expandedShortcutGroups != ShortcutGroup.None)
                _expandedShortcutGroups = ShortcutGroup.None;
            else
                _expandedShortcutGroups = ~_expandedShortcutGroups;
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void ToggleShortcutGroup(object group)
        {
            ShortcutGroup groupToToggle = (ShortcutGroup)group;
            // XOR flips only the given group. For example, toggling A when A is expanded clears
            // it, and toggling B then leaves only B set.
            _expandedShortcutGroups ^= groupToToggle;
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void ClearGCodeCache()
        {
            if (!BtnClearGCodeCacheEnabled)
                return;

            // The same ID and value are set on the controls service and then published through
            // ControlActionDone so subscribers learn of the action.
            _pmControlsService.SetValue(PMConstants.ContextGCodeParamsID, 1d);
            RaisePropertyChanged("");
            ControlActionDone.Raise(this,
                new EventArgs<ControlAction>(new ControlAction(PMConstants.ContextGCodeParamsID, 1d, "", CMDModifiers.None)));
        }

        internal void MoveUserMacroUp()
        {
            if (SelectedUserMacro == null || UserMacroList == null)
                return;

            int currentIndex = UserMacroList.IndexOf(SelectedUserMacro);
            // At the top, newIndex stays equal to currentIndex; if Swap reports failure, nothing
            // is reselected or saved.
            int newIndex = currentIndex > 0 ? currentIndex - 1 : currentIndex;
            if (!HelperMethods.Swap<UserMacro>(UserMacroList, currentIndex, newIndex))
                return;

            RaisePropertyChanged("");
            // The macro now at newIndex is the moved one, so it is reselected before the list is
            // saved.
            SelectedUserMacro = UserMacroList[newIndex];
            RaisePropertyChanged("");
            RaisePropertyChanged("");
            SaveMacrosLocalData(UserMacroList, true);
        }

        internal void MoveUserMacroDown()
        {
            if (SelectedUserMacro == null || UserMacroList == null)
                return;

            int currentIndex = UserMacroList.IndexOf(SelectedUserMacro);
            // At the bottom, newIndex stays at the last index, as in MoveUserMacroUp.
            int newIndex = currentIndex < UserMacroList.Count - 1 ? currentIndex + 1 : currentIndex;
            if (!HelperMethods.Swap<UserMacro>(UserMacroList, currentIndex, newIndex))
                return;

            RaisePropertyChanged("");
            SelectedUserMacro = UserMacroList[newIndex];
            RaisePropertyChanged("");
            RaisePropertyChanged("");
            SaveMacrosLocalData(UserMacroList, true);
        }
    }
}
