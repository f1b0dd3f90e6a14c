using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Helpers;

namespace BrilaDex.GUI.Controls
{
    internal static class PMGestureEdit
    {
        private static StringBuilder sb;
        private static object sbLock;

        static PMGestureEdit()
        {
            sb = new StringBuilder();
            sbLock = new object();
        }

        /// <summary>
        /// Gets a friendly name of a Key
        /// </summary>
        /// <param name="key">The key to retrieve a name for</param>
        /// <returns>Friendly name of Key Enumeration parameter</returns>
        public static string GetStringFromKey(Key key)
        {
            string outStr;
            if (PMConstants.ShortcutKeysAvailable.TryGetValue(key, out outStr))
            {
                return outStr;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets a text string representation of Modifier Keys
        /// </summary>
        /// <param name="modifierKeys">The enum typed ModifierKeys to convert to string</param>
        /// <returns>The names of the set modifiers, each followed by "+".</returns>
        public static string GetStringFromModifiers(ModifierKeys modifierKeys)
        {
            string keyStr;
            lock (sbLock)
            {
                sb.Clear();
                if (modifierKeys.HasFlag(ModifierKeys.Control))
                {
                    if (PMConstants.ShortcutKeysAvailable.TryGetValue(Key.LeftCtrl, out keyStr))
                    {
                        sb.Append(keyStr);
                    }
                    else
                    {
                        sb.Append(ModifierKeys.Control.ToString());
                    }
                    sb.Append("+");
                }
                if (modifierKeys.HasFlag(ModifierKeys.Alt))
                {
                    sb.Append(ModifierKeys.Alt.ToString());
                    sb.Append("+");
                }
                if (modifierKeys.HasFlag(ModifierKeys.Shift))
                {
                    sb.Append(ModifierKeys.Shift.ToString());
                    sb.Append("+");
                }
                if (modifierKeys.HasFlag(ModifierKeys.Windows))
                {
                    if (PMConstants.ShortcutKeysAvailable.TryGetValue(Key.LWin, out keyStr))
                    {
                        sb.Append(keyStr);
                    }
                    else
                    {
                        sb.Append(ModifierKeys.Windows.ToString());
                    }
                    sb.Append("+");
                }
                return sb.ToString();
            }
        }


        /// <summary>
        /// Checks if the edited shortcut is valid, if so, sets the Gesture parameter
        /// </summary>
        /// <param name="c">A GestureInfo containing the Gesture and the edited string.</param>
        /// <param name="isComplete">If true and no shortcut was typed, the gesture is cleared; otherwise the edited string is restored from the gesture.</param>
        /// <returns>If true, the key is valid, and paramater "c" holds the gesture, else, the method returns false.</returns>
        public static bool AssociateKeyWithGesture(object c, bool isComplete = false)
        {
            if (c == null)
                return false;
            GestureInfo ref2 = (GestureInfo)c;
            if (String.IsNullOrEmpty(ref2.GestureToEdit))
            {
                if (isComplete)
                {
                    ref2.Gesture = new AnyKeyGesture(Key.None, ModifierKeys.None, ref2.Gesture.Type);
                    return false;
                }
                ref2.GestureToEdit = GetStringFromModifiers(ref2.Gesture.Modifiers) + GetStringFromKey(ref2.Gesture.Key);
                return false;
            }
            string[] keysStr = ref2.GestureToEdit.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
            bool isInvalid = false;
            ModifierKeys modifiers = ModifierKeys.None;
            if (keysStr.Length > 1)
            {
                modifiers = GetModifiersFromKeys(keysStr);
                isInvalid = UtilityMethods.GetSetBitCount((int)modifiers) != keysStr.Length - 1;
            }
            else if (keysStr.Length == 0 || keysStr[0].IndexOf('+') > -1)
            {
                isInvalid = true;
            }
            if (isInvalid)
                return false;

            Key key = PMConstants.ShortcutKeysAvailable.Where(p => p.Value.Equals(keysStr[keysStr.Length - 1])).Select(p => p.Key).FirstOrDefault();
            if (key == Key.None)
                return false;

            if (ref2.Gesture.Key.Equals(key) && ref2.Gesture.Modifiers.Equals(modifiers))
                return true;

            ref2.Gesture = new AnyKeyGesture(key, modifiers, ref2.Gesture.Type);
            ref2.IsChanged = true;
            return true;
        }

        public static ModifierKeys GetModifiersFromKeys(object keysObj)
        {
            string[] keys = (string[])keysObj;
            if (keys == null)
                return ModifierKeys.None;
            int length = keys.Length;
            ModifierKeys mods = ModifierKeys.None;
            if (length == 0)
                return mods;

            if (length == 1)
            {
                Key k = PMConstants.ShortcutKeysAvailable.Where(p => p.Value.Equals(keys[0])).Select(p => p.Key).FirstOrDefault();
                mods = SplitModifiersAndKeys(mods, k);
                return mods;
            }

            for (int i = 0; i < length - 1; i++)
                mods |= GetModifiersFromKeys(UtilityMethods.SubArray<string>(keys, i, 1));
            return mods;
        }

        /// <summary>
        /// Adds the modifier that a Key stands for
        /// </summary>
        /// <param name="modsAndKeys">Modifiers gathered so far</param>
        /// <param name="key">Key to be checked for a modifier</param>
        public static ModifierKeys SplitModifiersAndKeys(ModifierKeys modsAndKeys, Key key){
            ModifierKeys mods = modsAndKeys;
            switch (key)
            {
                case Key.LeftShift:
                case Key.RightShift:
                    mods |= ModifierKeys.Shift;
                    break;

                case Key.LeftCtrl:
                case Key.RightCtrl:
                    mods |= ModifierKeys.Control;
                    break;

                case Key.LeftAlt:
                case Key.RightAlt:
                    mods |= ModifierKeys.Alt;
                    break;

                case Key.LWin:
                    mods |= ModifierKeys.Windows;
                    break;

                case Key.RWin:
                    mods |= ModifierKeys.Windows;
                    break;

                default:
                    break;

            }
            return mods;
        }
    }
}
