/*
 * Holds the lookup tables that tie the GUI's Inputs and Outputs enum members to PeriphType values,
 * and tie configuration pin name strings to those same enum members. To resolve a pin name string,
 * look it up in ConfigPinNameToMacrosPinNameMapping, test whether the returned Enum is an Inputs
 * or an Outputs member, then look that member up in InputsToPeriphType or OutputsToPeriphType.
 * Every value in the string map is a key in one of the two typed maps. Each property builds its
 * result anew on every read, so callers share no state and no call order is needed. The string
 * keys and the plugin server address template come from StringDecryptor lookups by numeric id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StringProtection;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Network;

namespace BrilaDex.GUI.Constants
{
    public static partial class PMConstants
    {
        /// <summary>
        /// Covers 25 Inputs members: ten named signals plus UserInput_0 through UserInput_14, each
        /// paired with the PeriphType of matching suffix, except that Inputs.Estop maps to
        /// PERIPH_TYPE_FIRST rather than to a name built from Estop. An unlisted member makes the
        /// indexer throw KeyNotFoundException, so use TryGetValue when an input may be unmapped.
        /// </summary>
        public static Dictionary<Inputs, PeriphType> InputsToPeriphType
        {
            // NoInlining tells the JIT to keep this getter as a separate method call instead of
            // folding it into callers; it does not cache the dictionary.
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // A fresh Dictionary is allocated on each read, so a caller may add or remove
                // entries in its copy without affecting later reads. Repeated lookups in a loop
                // rebuild all 25 entries each time, so hold the result in a local when looping.
                return new Dictionary<Inputs, PeriphType>()
                {
                    { Inputs.Estop, PeriphType.PERIPH_TYPE_FIRST },
                    { Inputs.Estop2, PeriphType.PERIPH_ESTOP2 },
                    { Inputs.Door, PeriphType.PERIPH_DOOR },
                    { Inputs.Probing, PeriphType.PERIPH_PROBE },
                    { Inputs.THCUp, PeriphType.PERIPH_THC_UP },
                    { Inputs.THCDown, PeriphType.PERIPH_THC_DOWN },
                    { Inputs.THCAok, PeriphType.PERIPH_THC_ARC_OK },
                    { Inputs.Stop, PeriphType.PERIPH_COLLISION },
                    { Inputs.OxyFlameSensor, PeriphType.PERIPH_OXY_FIRE_SENSOR },
                    { Inputs.OxyExternalZLimitHigh, PeriphType.PERIPH_OXY_EXTERNAL_Z_LIMIT_HIGH },
                    { Inputs.UserInput_0, PeriphType.PERIPH_USER_INPUT_0 },
                    { Inputs.UserInput_1, PeriphType.PERIPH_USER_INPUT_1 },
                    { Inputs.UserInput_2, PeriphType.PERIPH_USER_INPUT_2 },
                    { Inputs.UserInput_3, PeriphType.PERIPH_USER_INPUT_3 },
                    { Inputs.UserInput_4, PeriphType.PERIPH_USER_INPUT_4 },
                    { Inputs.UserInput_5, PeriphType.PERIPH_USER_INPUT_5 },
                    { Inputs.UserInput_6, PeriphType.PERIPH_USER_INPUT_6 },
                    { Inputs.UserInput_7, PeriphType.PERIPH_USER_INPUT_7 },
                    { Inputs.UserInput_8, PeriphType.PERIPH_USER_INPUT_8 },
                    { Inputs.UserInput_9, PeriphType.PERIPH_USER_INPUT_9 },
                    { Inputs.UserInput_10, PeriphType.PERIPH_USER_INPUT_10 },
                    { Inputs.UserInput_11, PeriphType.PERIPH_USER_INPUT_11 },
                    { Inputs.UserInput_12, PeriphType.PERIPH_USER_INPUT_12 },
                    { Inputs.UserInput_13, PeriphType.PERIPH_USER_INPUT_13 },
                    { Inputs.UserInput_14, PeriphType.PERIPH_USER_INPUT_14 },
                };
            }
        }

        /// <summary>
        /// Covers 33 Outputs members: 18 named outputs plus UserOutput_0 through UserOutput_14.
        /// Outputs.Mist maps to PERIPH_OUTPUT_BASE. The three mode members map to
        /// PERIPH_SYSTEM_MODE_GENERAL, _THC and _OXY, so MillingModeActive pairs with GENERAL and
        /// PlasmaModeActive with THC.
        /// </summary>
        public static Dictionary<Outputs, PeriphType> OutputsToPeriphType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // The collection initializer calls Add once per entry, so a duplicated Outputs key
                // here would compile but throw ArgumentException on every read of the property.
                return new Dictionary<Outputs, PeriphType>()
                {
                    { Outputs.Mist, PeriphType.PERIPH_OUTPUT_BASE },
                    { Outputs.Flood, PeriphType.PERIPH_FLOOD },
                    { Outputs.THCTorch, PeriphType.PERIPH_THC_TORCH },
                    { Outputs.ThcRegLocked, PeriphType.PERIPH_THC_REG_LOCKED },
                    { Outputs.OxyFiringGas, PeriphType.PERIPH_OXY_FIRING_GAS },
                    { Outputs.OxyFiringSpark, PeriphType.PERIPH_OXY_FIRING_SPARK },
                    { Outputs.OxyPreheatOxy, PeriphType.PERIPH_OXY_PREHEAT_OXY },
                    { Outputs.OxyPreheatGas, PeriphType.PERIPH_OXY_PREHEAT_GAS },
                    { Outputs.OxyCuttingOxy, PeriphType.PERIPH_OXY_CUTTING_OXY },
                    { Outputs.OxyRegUpOutput, PeriphType.PERIPH_OXY_REG_UP_OUTPUT },
                    { Outputs.OxyRegDownOutput, PeriphType.PERIPH_OXY_REG_DOWN_OUTPUT },
                    { Outputs.OxyActiveOutput, PeriphType.PERIPH_OXY_ACTIVE_OUTPUT },
                    { Outputs.EstopState, PeriphType.PERIPH_ESTOP_STATE },
                    { Outputs.IdleState, PeriphType.PERIPH_IDLE_STATE },
                    { Outputs.MillingModeActive, PeriphType.PERIPH_SYSTEM_MODE_GENERAL },
                    { Outputs.PlasmaModeActive, PeriphType.PERIPH_SYSTEM_MODE_THC },
                    { Outputs.OxyModeActive, PeriphType.PERIPH_SYSTEM_MODE_OXY },
                    { Outputs.RunningState, PeriphType.PERIPH_RUNNING_STATE },
                    { Outputs.UserOutput_0, PeriphType.PERIPH_USER_OUTPUT_0 },
                    { Outputs.UserOutput_1, PeriphType.PERIPH_USER_OUTPUT_1 },
                    { Outputs.UserOutput_2, PeriphType.PERIPH_USER_OUTPUT_2 },
                    { Outputs.UserOutput_3, PeriphType.PERIPH_USER_OUTPUT_3 },
                    { Outputs.UserOutput_4, PeriphType.PERIPH_USER_OUTPUT_4 },
                    { Outputs.UserOutput_5, PeriphType.PERIPH_USER_OUTPUT_5 },
                    { Outputs.UserOutput_6, PeriphType.PERIPH_USER_OUTPUT_6 },
                    { Outputs.UserOutput_7, PeriphType.PERIPH_USER_OUTPUT_7 },
                    { Outputs.UserOutput_8, PeriphType.PERIPH_USER_OUTPUT_8 },
                    { Outputs.UserOutput_9, PeriphType.PERIPH_USER_OUTPUT_9 },
                    { Outputs.UserOutput_10, PeriphType.PERIPH_USER_OUTPUT_10 },
                    { Outputs.UserOutput_11, PeriphType.PERIPH_USER_OUTPUT_11 },
                    { Outputs.UserOutput_12, PeriphType.PERIPH_USER_OUTPUT_12 },
                    { Outputs.UserOutput_13, PeriphType.PERIPH_USER_OUTPUT_13 },
                    { Outputs.UserOutput_14, PeriphType.PERIPH_USER_OUTPUT_14 },
                };
            }
        }


        /// <summary>
        /// key = Pin name in the PeriphPinMap, or PendantPinMap
        /// Value = Hardware Interface PinName
        /// </summary>
        public static Dictionary<string, Enum> ConfigPinNameToMacrosPinNameMapping
        {
            // Every read calls StringDecryptor.GetString 58 times, once per entry, before any
            // lookup can happen, so cache the returned dictionary when resolving many pin names.
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                // Values are typed as Enum so one map can hold both Inputs members (the first 25
                // entries) and Outputs members (the last 33). Callers must test the runtime type,
                // for example value is Inputs i, before indexing InputsToPeriphType with it. Keys
                // use the default string comparer, so matching is exact and case-sensitive. If two
                // ids ever yield the same string, Add throws ArgumentException and the whole
                // getter fails.
                return new Dictionary<string, Enum>()
                {
                    //Inputs
                    { StringDecryptor.GetString(51222), Inputs.Estop},
                    { StringDecryptor.GetString(60140), Inputs.Estop2},
                    { StringDecryptor.GetString(60168), Inputs.Door},
                    { StringDecryptor.GetString(51196), Inputs.Probing},
                    { StringDecryptor.GetString(60192), Inputs.THCUp},
                    { StringDecryptor.GetString(60220), Inputs.THCDown},
                    { StringDecryptor.GetString(60252), Inputs.THCAok},
                    { StringDecryptor.GetString(60282), Inputs.Stop},
                    { StringDecryptor.GetString(60316), Inputs.OxyFlameSensor },
                    { StringDecryptor.GetString(60362), Inputs.OxyExternalZLimitHigh },
                    { StringDecryptor.GetString(60420), Inputs.UserInput_0 },
                    { StringDecryptor.GetString(51084), Inputs.UserInput_1 },
                    { StringDecryptor.GetString(51112), Inputs.UserInput_2 },
                    { StringDecryptor.GetString(51140), Inputs.UserInput_3 },
                    { StringDecryptor.GetString(51168), Inputs.UserInput_4 },
                    { StringDecryptor.GetString(60448), Inputs.UserInput_5 },
                    { StringDecryptor.GetString(60476), Inputs.UserInput_6 },
                    { StringDecryptor.GetString(60504), Inputs.UserInput_7 },
                    { StringDecryptor.GetString(60532), Inputs.UserInput_8 },
                    { StringDecryptor.GetString(60560), Inputs.UserInput_9 },
                    { StringDecryptor.GetString(60588), Inputs.UserInput_10 },
                    { StringDecryptor.GetString(60618), Inputs.UserInput_11 },
                    { StringDecryptor.GetString(60648), Inputs.UserInput_12 },
                    { StringDecryptor.GetString(60678), Inputs.UserInput_13 },
                    { StringDecryptor.GetString(60708), Inputs.UserInput_14 },
                    //Outputs
                    { StringDecryptor.GetString(25966), Outputs.Mist},
                    { StringDecryptor.GetString(25992), Outputs.Flood},
                    { StringDecryptor.GetString(60738), Outputs.THCTorch},
                    { StringDecryptor.GetString(60774), Outputs.ThcRegLocked},
                    { StringDecryptor.GetString(60820), Outputs.OxyFiringGas},
                    { StringDecryptor.GetString(60866), Outputs.OxyFiringSpark},
                    { StringDecryptor.GetString(60916), Outputs.OxyPreheatOxy},
                    { StringDecryptor.GetString(60964), Outputs.OxyPreheatGas},
                    { StringDecryptor.GetString(61012), Outputs.OxyCuttingOxy},
                    { StringDecryptor.GetString(61060), Outputs.OxyRegUpOutput},
                    { StringDecryptor.GetString(61112), Outputs.OxyRegDownOutput},
                    { StringDecryptor.GetString(61168), Outputs.OxyActiveOutput},
                    { StringDecryptor.GetString(61220), Outputs.EstopState},
                    { StringDecryptor.GetString(61260), Outputs.IdleState},
                    { StringDecryptor.GetString(61298), Outputs.RunningState},
                    { StringDecryptor.GetString(61342), Outputs.MillingModeActive},
                    { StringDecryptor.GetString(61398), Outputs.PlasmaModeActive},
                    { StringDecryptor.GetString(61446), Outputs.OxyModeActive},
                    { StringDecryptor.GetString(61494), Outputs.UserOutput_0 },
                    { StringDecryptor.GetString(51248), Outputs.UserOutput_1 },
                    { StringDecryptor.GetString(51278), Outputs.UserOutput_2 },
                    { StringDecryptor.GetString(51308), Outputs.UserOutput_3 },
                    { StringDecryptor.GetString(51338), Outputs.UserOutput_4 },
                    { StringDecryptor.GetString(51368), Outputs.UserOutput_5 },
                    { StringDecryptor.GetString(51398), Outputs.UserOutput_6 },
                    { StringDecryptor.GetString(51428), Outputs.UserOutput_7 },
                    { StringDecryptor.GetString(51458), Outputs.UserOutput_8 },
                    { StringDecryptor.GetString(51488), Outputs.UserOutput_9 },
                    { StringDecryptor.GetString(51518), Outputs.UserOutput_10 },
                    { StringDecryptor.GetString(51550), Outputs.UserOutput_11 },
                    { StringDecryptor.GetString(51582), Outputs.UserOutput_12 },
                    { StringDecryptor.GetString(51614), Outputs.UserOutput_13 },
                    { StringDecryptor.GetString(51646), Outputs.UserOutput_14 },
                };
            }
        }

        /// <summary>
        /// Expression-bodied, so StringDecryptor.GetObject runs on every read. The cast throws
        /// InvalidCastException if the returned object is not a string, while a null result passes
        /// through as null.
        /// </summary>
        public static string PluginServerAddressTemplate => (string)StringDecryptor.GetObject(61524);
    }
}
