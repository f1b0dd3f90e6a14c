/*
 * Defines the key tables used to capture and display keyboard shortcuts, and the tables that map
 * motor input and output pins to peripheral types. The shortcut tables are built in layers: the
 * modifier table is copied into the Alt table, and the Alt table is copied into the full shortcut
 * table, with each layer adding its own keys. Every getter builds and returns a new dictionary on
 * each read, so callers can change their copy without affecting other readers, at the cost of
 * rebuilding it every time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Network;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// Contains BrilaDex application global constants
    /// </summary>
    public static partial class PMConstants
    {
        /// <summary>
        /// Maps both the left and right variant of each modifier to one label, so "Ctrl" comes from
        /// either Ctrl key; a reverse lookup by label therefore matches two keys, not one.
        /// </summary>
        public static Dictionary<Key, string> SupportedShortcutModifiers
        {
            get
            {
                return new Dictionary<Key, string>() {
                    { Key.LeftAlt, "Alt" },
                    { Key.RightAlt, "Alt" },
                    { Key.LeftShift, "Shift" },
                    { Key.RightShift, "Shift" },
                    { Key.LeftCtrl, "Ctrl" },
                    { Key.RightCtrl, "Ctrl" }
                };
            }
        }

        /// <summary>
        /// Starts from a copy of the Alt table, so it holds the modifiers plus every Alt key, and
        /// then adds the numeric keypad, Delete, Back and function keys.
        /// </summary>
        public static Dictionary<Key, string> ShortcutKeysAvailable
        {
            get
            {
                // Dictionary.Add throws on a key that is already present, so any key added here
                // must be absent from the Alt table and the modifier table it copies.
                Dictionary<Key, string> result = new Dictionary<Key, string>(AltShortcutKeysAvailable);
                // Keypad operators use the same labels as some main-keyboard keys, for example
                // Key.Decimal and Key.OemPeriod both show ".", so two different keys can display
                // identically.
                result.Add(Key.Decimal, ".");
                result.Add(Key.Divide, "/");
                result.Add(Key.Multiply, "*");
                result.Add(Key.Subtract, "-");
                result.Add(Key.Add, "+");

                result.Add(Key.NumPad0, "NumPad0");
                result.Add(Key.NumPad1, "NumPad1");
                result.Add(Key.NumPad2, "NumPad2");
                result.Add(Key.NumPad3, "NumPad3");
                result.Add(Key.NumPad4, "NumPad4");
                result.Add(Key.NumPad5, "NumPad5");
                result.Add(Key.NumPad6, "NumPad6");
                result.Add(Key.NumPad7, "NumPad7");
                result.Add(Key.NumPad8, "NumPad8");
                result.Add(Key.NumPad9, "NumPad9");

                // Delete and Back are added with empty labels.
                result.Add(Key.Delete, "");
                result.Add(Key.Back, "");

                result.Add(Key.F1, "F1");
                result.Add(Key.F2, "F2");
                result.Add(Key.F3, "F3");
                result.Add(Key.F4, "F4");
                result.Add(Key.F5, "F5");
                result.Add(Key.F6, "F6");
                result.Add(Key.F7, "F7");
                result.Add(Key.F8, "F8");
                result.Add(Key.F9, "F9");
                result.Add(Key.F11, "F11");
                result.Add(Key.F12, "F12");
                return result;
            }
        }

        /// <summary>
        /// Keys added here are also in the full shortcut table, because that table copies this one.
        /// </summary>
        public static Dictionary<Key, string> AltShortcutKeysAvailable
        {
            get
            {
                // Starts from the modifier table, so every key that can act as a modifier is also
                // accepted here.
                Dictionary<Key, string> result = new Dictionary<Key, string>(SupportedShortcutModifiers);

                result.Add(Key.D0, "0");
                result.Add(Key.D1, "1");
                result.Add(Key.D2, "2");
                result.Add(Key.D3, "3");
                result.Add(Key.D4, "4");
                result.Add(Key.D5, "5");
                result.Add(Key.D6, "6");
                result.Add(Key.D7, "7");
                result.Add(Key.D8, "8");
                result.Add(Key.D9, "9");

                // OEM key codes are labelled with the unshifted character, so Key.OemPlus shows
                // "=" rather than "+".
                result.Add(Key.Oem2, "/");
                // Key.Oem102 and Key.Oem5 are separate keys that share the label "\\".
                result.Add(Key.Oem102, "\\");
                result.Add(Key.OemMinus, "-");
                result.Add(Key.OemPlus, "=");
                result.Add(Key.OemPeriod, ".");
                result.Add(Key.OemComma, ",");
                result.Add(Key.Oem7, "\'");
                result.Add(Key.Oem1, ";");
                result.Add(Key.Oem5, "\\");
                result.Add(Key.Oem4, "[");
                result.Add(Key.Oem6, "]");
                result.Add(Key.Oem3, "`");

                result.Add(Key.Insert, "Insert");
                result.Add(Key.Home, "Home");
                result.Add(Key.End, "End");
                // Key.Prior and Key.Next are labelled "Page Up" and "Page Down".
                result.Add(Key.Prior, "Page Up");
                result.Add(Key.Next, "Page Down");
                result.Add(Key.Space, "Space");

                result.Add(Key.A, "A");
                result.Add(Key.B, "B");
                result.Add(Key.C, "C");
                result.Add(Key.D, "D");
                result.Add(Key.E, "E");
                result.Add(Key.F, "F");
                result.Add(Key.G, "G");
                result.Add(Key.H, "H");
                result.Add(Key.I, "I");
                result.Add(Key.J, "J");
                result.Add(Key.K, "K");
                result.Add(Key.L, "L");
                result.Add(Key.M, "M");
                result.Add(Key.N, "N");
                result.Add(Key.O, "O");
                result.Add(Key.P, "P");
                result.Add(Key.Q, "Q");
                result.Add(Key.R, "R");
                result.Add(Key.S, "S");
                result.Add(Key.T, "T");
                result.Add(Key.U, "U");
                result.Add(Key.V, "V");
                result.Add(Key.W, "W");
                result.Add(Key.X, "X");
                result.Add(Key.Y, "Y");
                result.Add(Key.Z, "Z");
                
                result.Add(Key.Left, "Left");
                result.Add(Key.Right, "Right");
                result.Add(Key.Up, "Up");
                result.Add(Key.Down, "Down");

                return result;
            }
        }

        /// <summary>
        /// Translates each motor input to the peripheral type it uses; looking up an input not in
        /// these three entries with the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<MotorInputs, MotorPeriphType> MotorInputsToPeriphType 
        {
            get 
            {
                return new Dictionary<MotorInputs,MotorPeriphType>()
                {
                    {MotorInputs.Home, MotorPeriphType.PERIPH_HOME},
                    {MotorInputs.LimitLow, MotorPeriphType.PERIPH_LIMIT_LOW},
                    {MotorInputs.LimitHigh, MotorPeriphType.PERIPH_LIMIT_HIGH}
                };
            }
        }

        /// <summary>
        /// Output counterpart of the input map: step, direction and enable each map to their own
        /// peripheral type, and an output not listed throws on indexer lookup in the same way.
        /// </summary>
        public static Dictionary<MotorOutputs, MotorPeriphType> MotorOutputsToPeriphType
        {
            get
            {
                return new Dictionary<MotorOutputs, MotorPeriphType>()
                {
                    {MotorOutputs.Step, MotorPeriphType.PERIPH_STEP},
                    {MotorOutputs.Dir, MotorPeriphType.PERIPH_DIR},
                    {MotorOutputs.Enable, MotorPeriphType.PERIPH_ENABLE}
                };
            }
        }

        /// <summary>
        /// Returns the same fixed count of 9 on every read, exposed as a property like the other
        /// members of this class.
        /// </summary>
        public static int SignalItemsInGroup
        {
            get
            {
                return 9;
            }
        }
    }
}
