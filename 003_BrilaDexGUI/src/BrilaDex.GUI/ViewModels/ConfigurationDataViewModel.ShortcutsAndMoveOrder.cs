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
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;

            if (!PMConstants.ShortcutKeysAvailable.ContainsKey(key))
            {
                SelectedGesture.GestureToEdit = CIPHLAHEAAFOLONDEBKBKCFMBNKHIDJCLPII;
                CIPHLAHEAAFOLONDEBKBKCFMBNKHIDJCLPII = string.Empty;
                e.Handled = true;
                return;
            }

            if (key == BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE)
            {
                MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN = true;
                AFBAPMAKOPDBIGCJOMBHFCLPDDPFHJGGEDNG = CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.ToString();
            }

            if (!MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN)
            {
                CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Clear();
                if (Keyboard.Modifiers != ModifierKeys.None)
                    NIEPJDPMIAPDGPKJABDLDLPJDMCAGPBBIJGO(CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG, Keyboard.Modifiers);
                if (BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE != Key.None)
                    CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.Append(BDGGPEAGIGKFOLKHLBLONGACGLNPKDPOCMFE.ToString());
            }

            SelectedGesture.GestureToEdit = MFOOEEDLKCMCIPLEKDADJHKMCHGGDDHPPFIN
                ? AFBAPMAKOPDBIGCJOMBHFCLPDDPFHJGGEDNG
                : CLOFEBHMHFOGLJEPOFFNPGJIKEAAFAFKJCFG.ToString();
            e.Handled = true;
        }

        internal void EndHotkeyEdit(bool cancel)
        {
            if (SelectedGesture == null)
                return;

            if (cancel)
            {
                SelectedGesture.GestureToEdit = IOHEOBCEELIKEAJOEOJIDNOMEENCAKHFBCPO;
                IOHEOBCEELIKEAJOEOJIDNOMEENCAKHFBCPO = string.Empty;
                return;
            }

            HKCHBEDNGEBEMIDNPPPFJDPGGCJLKLMKNBLF.GHGOJOLIIBABNPCFLHJHKINOMEAHNGDADHCH.FLMLNNEDJOEOHHIBBFHOKKONMAGAPLIFDKMA(SelectedGesture, true);
            var gesturesToChange = new List<GestureInfo> { SelectedGesture };
            ChangeShortcuts(gesturesToChange);
        }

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
            int index = (int)selectedIndex;
            if (index > -1)
            {
                GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI = index;
                AxisToMove = AxisMoveOrder[GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI];
            }
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void MoveAxisDown(object listBox)
        {
            ListBox axisList = (ListBox)listBox;
            HelperMethods.Swap<AxisOrderItem>(AxisMoveOrder, GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI, GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI + 1);
            GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI++;
            axisList.SelectedIndex = GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI;
            AxisToMove = AxisMoveOrder[GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI];
            ServerSettingsLocalCopy.Server.PrepMoveOrder = BuildMoveOrderString();
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void MoveAxisUp(object listBox)
        {
            ListBox axisList = (ListBox)listBox;
            HelperMethods.Swap<AxisOrderItem>(AxisMoveOrder, GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI, GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI - 1);
            GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI--;
            axisList.SelectedIndex = GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI;
            AxisToMove = AxisMoveOrder[GOHPEIOKHOEHEBJMPNJDJFGECBFJJIKOLLNI];
            ServerSettingsLocalCopy.Server.PrepMoveOrder = BuildMoveOrderString();
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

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
            if (IsChanged)
                CancelSettings();
            HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI.CurrentChanged -= new EventHandler(HHFEIBABJJKJCMPIJGCDDKJHDKGFFGDDDEOG);
        }

        internal void ToggleAllShortcutGroups()
        {
            if (NIIEENADECPFHONMHJFENDFFHBBMMDIICKNK != ShortcutGroup.None)
                NIIEENADECPFHONMHJFENDFFHBBMMDIICKNK = ShortcutGroup.None;
            else
                NIIEENADECPFHONMHJFENDFFHBBMMDIICKNK = ~NIIEENADECPFHONMHJFENDFFHBBMMDIICKNK;
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void ToggleShortcutGroup(object group)
        {
            ShortcutGroup groupToToggle = (ShortcutGroup)group;
            NIIEENADECPFHONMHJFENDFFHBBMMDIICKNK ^= groupToToggle;
            RaisePropertyChanged("");
            RaisePropertyChanged("");
        }

        internal void ClearGCodeCache()
        {
            if (!BtnClearGCodeCacheEnabled)
                return;

            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(PMConstants.ContextGCodeParamsID, 1d);
            RaisePropertyChanged("");
            LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this,
                new EventArgs<ControlAction>(new ControlAction(PMConstants.ContextGCodeParamsID, 1d, "", CMDModifiers.None)));
        }

        internal void MoveUserMacroUp()
        {
            if (SelectedUserMacro == null || UserMacroList == null)
                return;

            int currentIndex = UserMacroList.IndexOf(SelectedUserMacro);
            int newIndex = currentIndex > 0 ? currentIndex - 1 : currentIndex;
            if (!HelperMethods.Swap<UserMacro>(UserMacroList, currentIndex, newIndex))
                return;

            RaisePropertyChanged("");
            SelectedUserMacro = UserMacroList[newIndex];
            RaisePropertyChanged("");
            RaisePropertyChanged("");
            OOCPKMPFDKCFEPNDKCOEBBNHCPIKGBEJEJBG(UserMacroList, true);
        }

        internal void MoveUserMacroDown()
        {
            if (SelectedUserMacro == null || UserMacroList == null)
                return;

            int currentIndex = UserMacroList.IndexOf(SelectedUserMacro);
            int newIndex = currentIndex < UserMacroList.Count - 1 ? currentIndex + 1 : currentIndex;
            if (!HelperMethods.Swap<UserMacro>(UserMacroList, currentIndex, newIndex))
                return;

            RaisePropertyChanged("");
            SelectedUserMacro = UserMacroList[newIndex];
            RaisePropertyChanged("");
            RaisePropertyChanged("");
            OOCPKMPFDKCFEPNDKCOEBBNHCPIKGBEJEJBG(UserMacroList, true);
        }
    }
}
