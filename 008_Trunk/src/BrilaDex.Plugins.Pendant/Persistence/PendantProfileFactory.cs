/*
 * Builds the default pendant profiles, which map controller buttons, analog axes and encoder
 * switches to program actions for each controller type and machine module. A caller passes the
 * controller type, the module set and a profile index to CreatePendantProfile. That method
 * refreshes the localized resource dictionary, reduces the modules to their general form and hands
 * off to one builder per controller type. Each builder creates the profile, gives it a localized
 * name and, for some types, the device ids it accepts. It then appends the shortcuts shared by all
 * modules, followed by those for Plasma4Axis, Oxyfuel4Axis or Milling. The builders read the
 * dictionary stored by CreatePendantProfile, so that call must run first; an unknown controller
 * type yields null and an unknown module yields a profile with only the general shortcuts, and
 * both log a warning.
 */
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Helpers;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.XHCModule;

namespace BrilaDex.Plugins.Pendant.Persistence
{
    /// <summary>
    /// The factory keeps one piece of state between calls, the resource dictionary in _curDict.
    /// Each public CreatePendantProfile call overwrites it, so a profile is always named in the
    /// language that was current when that call started.
    /// </summary>
    public class PendantProfileFactory
    {
        /// <summary>
        /// Resolved from the MvvmLight container when the factory is constructed, not when a
        /// profile is built. PendantLocalizationManager therefore has to be registered in SimpleIoc
        /// before any PendantProfileFactory instance is created.
        /// </summary>
        private readonly PendantLocalizationManager _localization = SimpleIoc.Default.GetInstance<PendantLocalizationManager>();
        /// <summary>
        /// Null until the first CreatePendantProfile call. GetProfileName indexes it directly, so
        /// the private Create* builders must only be reached through CreatePendantProfile, which
        /// assigns it first.
        /// </summary>
        private ResourceDictionary _curDict;

        /// <summary>
        /// Returns a new profile of the concrete type that matches controllerType, or null when no
        /// builder exists for that type. Callers must handle the null result. profileIndex becomes
        /// the profile id unchanged, and supportedModules is reduced by
        /// PendantHelpers.GetGeneralModules before it reaches any builder.
        /// </summary>
        public IPendantProfile CreatePendantProfile(PendantInputType controllerType, ModuleType supportedModules, int profileIndex)
        {
            // Taking CurrentDictionary on every call, rather than once in the constructor, lets a
            // language switch between calls show up in the next profile name. GetProfileName
            // depends on this assignment.
            _curDict = _localization.CurrentDictionary;
            // The reduced value is what every builder switches on. Only exact matches of
            // Plasma4Axis, Oxyfuel4Axis or Milling get module-specific shortcuts, so whatever
            // GetGeneralModules returns here decides which fill method runs.
            ModuleType generalModules = PendantHelpers.GetGeneralModules(supportedModules);

            // Each controller type has its own profile class and builder, and each builder returns
            // its concrete type, which is widened to IPendantProfile here.
            switch (controllerType)
            {
                case PendantInputType.XInput:
                    return CreateXInputProfile(profileIndex, generalModules);

                case PendantInputType.ObneVik:
                    return CreateObneVikProfile(profileIndex, generalModules);

                case PendantInputType.WHB04LPendant:
                    return CreateWhbPendantProfile(profileIndex, generalModules);

                case PendantInputType.WHB04BPendant:
                    return CreateWhb04BPendantProfile(profileIndex, generalModules);

                // An unhandled controller type is not an error here: it is logged at Warn level
                // and control falls through to the null return below.
                default:
                    PMExceptionHandler.LogMessage($"Unable to create a profile for <{controllerType}> controller. The operation is not implemented", PMExceptionHandler.Level.Warn, nameof(PendantProfileFactory));
                    break;
            }

            // Reached only from the default branch, because every named case returns directly.
            return null;
        }

        /// <summary>
        /// Builds the display name in two steps. The first switch picks the localized controller
        /// name, and the second switch picks the localized module label; both are then passed to
        /// the str_PendantNameTemplate format string as arguments {0} and {1}. For example,
        /// WHB04BPendant with Milling formats the template with the str_WHB04BPendantName and
        /// str_MillingPendant values. Each lookup casts the dictionary value to string, so these
        /// resource keys must hold string values.
        /// </summary>
        private string GetProfileName(PendantInputType pendantType, ModuleType supportedModules)
        {
            // Starts from the generic name, so an unhandled pendant type still gets a usable name
            // after the warning below instead of a missing one.
            string pendantName = (string)_curDict["str_GenericPendantName"];

            switch (pendantType)
            {
                case PendantInputType.XInput:
                    pendantName = (string)_curDict["str_XBoxPendantName"];
                    break;

                case PendantInputType.ObneVik:
                    pendantName = (string)_curDict["str_ObneVikName"];
                    break;

                case PendantInputType.WHB04LPendant:
                    pendantName = (string)_curDict["str_XHCPendantName"];
                    break;

                case PendantInputType.WHB04BPendant:
                    pendantName = (string)_curDict["str_WHB04BPendantName"];
                    break;

                // Only logs; pendantName keeps the generic name assigned above.
                default:
                    PMExceptionHandler.LogMessage($"Localized name for the <{pendantType}> is missing", PMExceptionHandler.Level.Warn, nameof(PendantProfileFactory));
                    break;
            }
            // Switches on the same module value the builders received, so the label always matches
            // the module shortcuts that were added (or not added) to the profile.
            switch (supportedModules)
            {
                case ModuleType.Plasma4Axis:
                    return string.Format((string)_curDict["str_PendantNameTemplate"], pendantName, (string)_curDict["str_PlasmaPendant"]);

                case ModuleType.Oxyfuel4Axis:
                    return string.Format((string)_curDict["str_PendantNameTemplate"], pendantName, (string)_curDict["str_OxyfuelPendant"]);

                default:
                    // Milling is tested inside default rather than as its own case; the result is
                    // the same as a separate case. Any module other than the three named ones gets
                    // the str_UnknownPendant label.
                    if (supportedModules == ModuleType.Milling)
                    {
                        return string.Format((string)_curDict["str_PendantNameTemplate"], pendantName, (string)_curDict["str_MillingPendant"]);
                    }
                    return string.Format((string)_curDict["str_PendantNameTemplate"], pendantName, (string)_curDict["str_UnknownPendant"]);
            }
        }

        #region XInput

        /// <summary>
        /// Builds the gamepad profile. It fills the DevicesSupported list that the profile
        /// constructor provides, adds the shared modifiers, axes and buttons, and then adds one
        /// module block. Several physical buttons carry different actions depending on which
        /// modifier is held, so the general and module lists must be read together.
        /// </summary>
        private XInputProfile CreateXInputProfile(int id, ModuleType supportedModules)
        {
            XInputProfile newProfile = new(id, PendantHelpers.GetGeneralModules(supportedModules), PendantInputType.XInput)
            {
                Name = GetProfileName(PendantInputType.XInput, supportedModules),
            };

            // Three accepted device ids share the same first value and differ only in the second.
            // This builder appends to the existing list, whereas the WHB builders replace the list
            // in their initializers.
            newProfile.DevicesSupported.Add(new DeviceID(1118, 654));
            newProfile.DevicesSupported.Add(new DeviceID(1118, 673));
            newProfile.DevicesSupported.Add(new DeviceID(1118, 746));

            // General shortcuts go in before the module ones, so the general entries come first in
            // ButtonShortcuts. The module blocks reuse buttons that the general block already
            // binds under a modifier; for example, X alone probes Z in Milling while X with LB or
            // RB zeroes X.
            FillXInputProfileGeneralShortcuts(newProfile);

            // supportedModules here is already the general value from CreatePendantProfile. An
            // unmatched value leaves the profile with only the general shortcuts.
            switch (supportedModules)
            {
                case ModuleType.Plasma4Axis:
                    FillXInputProfilePlasmaShortcuts(newProfile);
                    break;

                case ModuleType.Oxyfuel4Axis:
                    FillXInputProfileOxyfuelShortcuts(newProfile);
                    break;

                case ModuleType.Milling:
                    FillXInputProfileMillingShortcuts(newProfile);
                    break;

                default:
                    PMExceptionHandler.LogMessage($"Unable to fill default XInput pendant profile shortcuts for module <{supportedModules.ToString()}>. There is no implementation of the method", PMExceptionHandler.Level.Warn, nameof(PendantProfileFactory));
                    break;
            }

            return newProfile;
        }

        /// <summary>
        /// Declares LB, RB, LT and RT as modifier buttons, binds the two sticks to X/Y/Z jogging
        /// and binds the face buttons to machine control. Zeroing actions need LB or RB held, and
        /// homing needs a bumper plus RT, so they cannot fire from a bare button press.
        /// </summary>
        private static void FillXInputProfileGeneralShortcuts(XInputProfile newProfile)
        {
            // Maps each modifier name to a raw PendantControl button. The ModifierButtons values
            // used in later ButtonShortcut calls only resolve to physical buttons through these
            // entries.
            newProfile.Modifiers.Add(new ModifierMapping(ModifierButtons.LB, PendantControl.Button14));
            newProfile.Modifiers.Add(new ModifierMapping(ModifierButtons.RB, PendantControl.Button15));
            newProfile.Modifiers.Add(new ModifierMapping(ModifierButtons.LT, PendantControl.Button12));
            newProfile.Modifiers.Add(new ModifierMapping(ModifierButtons.RT, PendantControl.Button13));

            // X and Y take controls Axis0 and Axis1, while Z takes Axis3; Axis2 is left unbound in
            // this profile. AxisShortcutRates is used here, whereas the other controller types use
            // AxisShortcutMinMax.
            newProfile.AxisShortcuts.Add(new AxisShortcutRates(PMID.JogXAnalogID, PendantControl.Axis0));
            newProfile.AxisShortcuts.Add(new AxisShortcutRates(PMID.JogYAnalogID, PendantControl.Axis1));
            newProfile.AxisShortcuts.Add(new AxisShortcutRates(PMID.JogZAnalogID, PendantControl.Axis3));

            // Buttons are translated through PluginConstants.XInputButtonMappings, so each key
            // used must exist in that table. Y and A start and stop the machine only when no
            // modifier is held; the entries below reuse them with modifiers.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineEnableID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.Start]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.Y]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStopID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.A]));

            // Each zeroing action is added twice, once with LB and once with RB, so either bumper
            // works. Duplicate PMIDs are expected in ButtonShortcuts.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroXID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.X], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroXID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.X], ModifierButtons.RB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroYID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.Y], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroYID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.Y], ModifierButtons.RB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroAllAxesID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.A], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroAllAxesID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.A], ModifierButtons.RB));
            // LBRT and RBRT are combined modifiers: a bumper plus the right trigger. A with a
            // bumper alone zeroes all axes, and adding RT turns the same press into homing and
            // zeroing.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHomingAndZeroID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.A], ModifierButtons.LBRT));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHomingAndZeroID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.A], ModifierButtons.RBRT));
        }

        /// <summary>
        /// Adds the Milling bindings on top of the general ones. Unlike the other fill methods it
        /// is public and an instance method, but it does not read _curDict, so it can be called
        /// without CreatePendantProfile running first.
        /// </summary>
        public void FillXInputProfileMillingShortcuts(XInputProfile newProfile)
        {
            // B alone toggles the spindle and X alone probes Z. With a bumper, the same two
            // buttons zero Z (below) and zero X (general block).
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpToggleID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnProbeZID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.X]));

            // Feed-rate changes need LB on the D-pad's left and right. The D-pad's down and up
            // change spindle speed with no modifier.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadLeft], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadRight], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadDown]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadUp]));

            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroZID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroZID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B], ModifierButtons.RB));
        }

        /// <summary>
        /// Plasma bindings. The D-pad carries two layers: with no modifier it adjusts voltage and
        /// regulation speed, and with LB it adjusts feed rate and cutting feed.
        /// </summary>
        private static void FillXInputProfilePlasmaShortcuts(XInputProfile newProfile)
        {
            // X sets the torch and B sets whether regulation is used, both without a modifier;
            // with a bumper, the general block zeroes X with X.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnSetTorchID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.X]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnSetRegulationUsedID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B]));

            // Same LB feed-rate bindings as Milling. The unmodified left/right entries below share
            // these buttons, so they differ only by the modifier.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadLeft], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadRight], ModifierButtons.LB));

            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnVoltageDesiredMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadLeft]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnVoltageDesiredPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadRight]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnRegulationSpeedMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadDown]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnRegulationSpeedPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadUp]));

            // Up and down with LB add or subtract cutting feed, while the same directions without
            // a modifier change regulation speed.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnCuttingFeedPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadUp], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnCuttingFeedMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadDown], ModifierButtons.LB));
        }

        /// <summary>
        /// Oxyfuel bindings follow the Plasma layout: bare D-pad presses adjust preheat delay and
        /// the up/down outputs, and LB switches the D-pad to feed rate and cutting feed.
        /// </summary>
        private static void FillXInputProfileOxyfuelShortcuts(XInputProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnSetTorchID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.X]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnSetPreheatID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadLeft], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadRight], ModifierButtons.LB));

            // Left and right without a modifier change the preheat delay; with LB (above) they
            // change feed rate.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnPreheatDelayMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadLeft]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnPreheatDelayPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadRight]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnDownOutputID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadDown]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnUpOutputID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadUp]));

            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnCuttingFeedPlusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadUp], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnCuttingFeedMinusID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.DPadDown], ModifierButtons.LB));

            // B carries three actions: alone it sets preheat, with LB it aborts preheat with
            // training, and with RB it sets whether regulation is used. RB with B is therefore not
            // available as a second binding in this profile.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnAbortPreheatWithTrainingID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnSetRegUsedID, PluginConstants.XInputButtonMappings[XInputModule.GamepadButtonFlags.B], ModifierButtons.RB));
        }
        #endregion

        #region PL Pendant
        /// <summary>
        /// Builds the ObneVik profile. No device ids are added here, so DevicesSupported keeps
        /// whatever the constructor provides. There are no modifiers, so every binding is a plain
        /// button or axis.
        /// </summary>
        private ObneVikProfile CreateObneVikProfile(int id, ModuleType supportedModules)
        {
            ObneVikProfile newProfile = new(id, PendantHelpers.GetGeneralModules(supportedModules), PendantInputType.ObneVik)
            {
                Name = GetProfileName(PendantInputType.ObneVik, supportedModules)
            };

            // The general block binds F1 to F4, Plus/Minus and the X/Y/Z/A axes. Each module block
            // then adds one more button, F5, and binds the FRO axis.
            FillObneVikProfileGeneralShortcuts(newProfile);

            switch (supportedModules)
            {
                case ModuleType.Plasma4Axis:
                    FillObneVikProfilePlasmaShortcuts(newProfile);
                    break;

                case ModuleType.Oxyfuel4Axis:
                    FillObneVikProfileOxyfuelShortcuts(newProfile);
                    break;

                case ModuleType.Milling:
                    FillObneVikProfileMillingShortcuts(newProfile);
                    break;

                default:
                    PMExceptionHandler.LogMessage($"Unable to fill default PL pendant profile shortcuts for module <{supportedModules.ToString()}>. There is no implementation of the method", PMExceptionHandler.Level.Warn, nameof(PendantProfileFactory));
                    break;
            }

            return newProfile;
        }

        private static void FillObneVikProfileGeneralShortcuts(ObneVikProfile newProfile)
        {
            // F1 to F4 cover enable, jog zero, start and stop. Minus and Plus adjust a value
            // generically rather than a named setting.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineEnableID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F1]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJogZeroID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F2]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F3]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStopID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F4]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnDecreaseValueID, PluginConstants.ObneVikButtonMappings[ObneVikButton.Minus]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnIncreaseValueID, PluginConstants.ObneVikButtonMappings[ObneVikButton.Plus]));

            // These axis entries omit the range arguments; the FRO entries in the module blocks
            // pass 0 and 200 explicitly.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogXAnalogID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.X]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogYAnalogID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.Y]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogZAnalogID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.Z]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogAAnalogID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.A]));
        }

        /// <summary>
        /// In Milling, F5 toggles the spindle and the FRO axis drives the current feed-rate
        /// percentage, given the range arguments 0 and 200.
        /// </summary>
        private static void FillObneVikProfileMillingShortcuts(ObneVikProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpToggleID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F5]));

            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FRCurPercentID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.FRO], 0, 200));
        }

        /// <summary>
        /// In Plasma, F5 sets the torch, and the same FRO axis drives the desired voltage instead
        /// of feed rate, again with 0 and 200.
        /// </summary>
        private static void FillObneVikProfilePlasmaShortcuts(ObneVikProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnSetTorchID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F5]));

            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.PlasmaVoltageDesiredID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.FRO], 0, 200));
        }

        /// <summary>
        /// Oxyfuel matches Milling for the FRO axis but binds F5 to setting the torch.
        /// </summary>
        private static void FillObneVikProfileOxyfuelShortcuts(ObneVikProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnSetTorchID, PluginConstants.ObneVikButtonMappings[ObneVikButton.F5]));

            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FRCurPercentID, PluginConstants.ObneVikAxisMappings[ObneVikAxis.FRO], 0, 200));
        }
        #endregion

        #region WHB04LPendant
        /// <summary>
        /// Builds the WHB04L profile. Its initializer replaces DevicesSupported with a one-item
        /// list and sets EncoderFullSpeedValue to 20, the same value the WHB04B builder uses.
        /// </summary>
        private Whb04LPendantProfile CreateWhbPendantProfile(int id, ModuleType supportedModules)
        {
            Whb04LPendantProfile newProfile = new(id, PendantHelpers.GetGeneralModules(supportedModules), PendantInputType.WHB04LPendant)
            {
                Name = GetProfileName(PendantInputType.WHB04LPendant, supportedModules),
                DevicesSupported = new List<DeviceID> { new DeviceID(4302, 60272) },
                EncoderFullSpeedValue = 20,
            };

            // Shared buttons, axes and macro keys go in first. The module block then binds Coolant
            // and SetZ and, except for Oxyfuel, the Spindle encoder.
            FillWhbPendantProfileGeneralShortcuts(newProfile);

            switch (supportedModules)
            {
                case ModuleType.Plasma4Axis:
                    FillWhbPendantProfilePlasmaShortcuts(newProfile);
                    break;

                case ModuleType.Oxyfuel4Axis:
                    FillWhbPendantProfileOxyfuelShortcuts(newProfile);
                    break;

                case ModuleType.Milling:
                    FillWhbPendantProfileMillingShortcuts(newProfile);
                    break;

                default:
                    PMExceptionHandler.LogMessage($"Unable to fill default WHB04L pendant profile shortcuts for module <{supportedModules.ToString()}>. There is no implementation of the method", PMExceptionHandler.Level.Warn, nameof(PendantProfileFactory));
                    break;
            }

            return newProfile;
        }

        private static void FillWhbPendantProfileGeneralShortcuts(Whb04LPendantProfile newProfile)
        {
            // Physical labels and actions differ: the MachineStart control enables the machine,
            // and the Cycle control starts it.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineEnableID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.MachineStart]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStopID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.MachineStop]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Cycle]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJogZeroID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Reset]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHalfCurrentAxis, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.StepHalf]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHomingAndZeroID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.ZeroAndHoming]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroCurrentAxisID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.ZeroCurrentStep]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSafeZId, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.SafeZ]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJogModeContID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Cont]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJogIncCycleStepSwitcherId, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.StepCycle]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnGcodeRewindId, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Rewind]));

            // The axis controls come from WHBPendantAxisMappings, a separate table from the button
            // mappings, though both are keyed by WHBPendantControl.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogYAnalogID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.Y]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogXAnalogID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.X]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogZAnalogID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.Z]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogAAnalogID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.A]));
            // The Feedrate control drives the incremental feed-rate override, with the range
            // arguments 5 and 200 rather than the 0 and 200 used for spindle override in Milling.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FROverrideIncrementalID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.Feedrate], 5, 200));

            // Five labeled keys run numbered macros instead of their printed functions: Step runs
            // macro 1, Axis runs 2, SpindleOnOff runs 3, ManualToolChange runs 6 and Menu runs 7.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnExecuteMacro1ID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Step]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnExecuteMacro2ID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Axis]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnExecuteMacro3ID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.SpindleOnOff]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnExecuteMacro6ID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.ManualToolChange]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnExecuteMacro7ID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Menu]));
        }

        /// <summary>
        /// In Milling, the Coolant key toggles the spindle and SetZ probes Z. The Spindle control
        /// drives the incremental spindle override with 0 and 200.
        /// </summary>
        private static void FillWhbPendantProfileMillingShortcuts(Whb04LPendantProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpToggleID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Coolant]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnProbeZID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.SetZ]));

            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.SPOverrideIncrementalID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.Spindle], 0, 200));
        }

        /// <summary>
        /// In Plasma, the same Coolant and SetZ keys set the torch and start probing. The Spindle
        /// control is repurposed for incremental voltage with 5 and 200.
        /// </summary>
        private static void FillWhbPendantProfilePlasmaShortcuts(Whb04LPendantProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnSetTorchID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Coolant]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnProbeStartID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.SetZ]));

            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.PlasmaVoltageIncrementalID, PluginConstants.WHBPendantAxisMappings[XHCModule.WHBPendantControl.Spindle], 5, 200));
        }

        /// <summary>
        /// Oxyfuel binds only the two keys and leaves the Spindle control unbound.
        /// </summary>
        private static void FillWhbPendantProfileOxyfuelShortcuts(Whb04LPendantProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnSetTorchID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.Coolant]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnProbeStartID, PluginConstants.WHBPendantButtonMappings[XHCModule.WHBPendantControl.SetZ]));
        }
        #endregion

        #region WHB04BPendant
        /// <summary>
        /// Builds the WHB04B profile, with one device id and EncoderFullSpeedValue 20. Unlike the
        /// WHB04L, it declares a modifier, so most keys carry a second action when LOCK is held.
        /// </summary>
        private Whb04BPendantProfile CreateWhb04BPendantProfile(int id, ModuleType supportedModules)
        {
            Whb04BPendantProfile newProfile = new(id, PendantHelpers.GetGeneralModules(supportedModules), PendantInputType.WHB04BPendant)
            {
                Name = GetProfileName(PendantInputType.WHB04BPendant, supportedModules),
                DevicesSupported = new List<DeviceID> { new DeviceID(4302, 60307) },
                EncoderFullSpeedValue = 20,
            };

            FillWhb04BPendantProfileGeneralShortcuts(newProfile);

            switch (supportedModules)
            {
                case ModuleType.Plasma4Axis:
                    FillWhb04BPendantProfilePlasmaShortcuts(newProfile);
                    break;

                case ModuleType.Oxyfuel4Axis:
                    FillWhb04BPendantProfileOxyfuelShortcuts(newProfile);
                    break;

                case ModuleType.Milling:
                    FillWhb04BPendantProfileMillingShortcuts(newProfile);
                    break;

                default:
                    PMExceptionHandler.LogMessage($"Unable to fill default WHB04B pendant profile shortcuts for module <{supportedModules.ToString()}>. There is no implementation of the method", PMExceptionHandler.Level.Warn, nameof(PendantProfileFactory));
                    break;
            }

            return newProfile;
        }

        /// <summary>
        /// The rotary selector positions are bound as axes from WHB04BPendantAxisMappings, and the
        /// keys come from WHB04BPendantButtonMappings. Both tables are keyed by different enums,
        /// WHB04BSwitchControl and WHB04BPendantControl.
        /// </summary>
        private static void FillWhb04BPendantProfileGeneralShortcuts(Whb04BPendantProfile newProfile)
        {
            // Reuses the ModifierButtons.LB name for the pendant's LOCK key. Every later
            // ButtonShortcut with ModifierButtons.LB in this profile means "with LOCK held", not a
            // gamepad bumper.
            newProfile.Modifiers.Add(new ModifierMapping(ModifierButtons.LB, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.LOCK]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineEnableID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.MachineStart]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStopID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.MachineStop]));
            // MachineStop alone stops the machine; with LOCK it rewinds the G-code.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnGcodeRewindId, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.MachineStop], ModifierButtons.LB));

            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMachineStartID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.StartPause]));
            // StartPause with LOCK is bound to PluginConstants.DefaultCompositeID rather than a
            // PMID action, so that combination already has an entry in the list.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.StartPause], ModifierButtons.LB));

            // ValuePlus and ValueMinus change feed rate when pressed alone and jog rate when LOCK
            // is held.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRPlusID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ValuePlus]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJRPlusID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ValuePlus], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnFRMinusID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ValueMinus]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJRMinusID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ValueMinus], ModifierButtons.LB));

            // StepPlus and StepMinus appear only with LOCK, and both are bound to
            // DefaultCompositeID. Without LOCK they have no entry in this profile.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.StepPlus], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.StepMinus], ModifierButtons.LB));

            // ZeroAndHoming alone homes and zeroes; with LOCK it only homes.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHomingAndZeroID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ZeroAndHoming]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnHomingID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ZeroAndHoming], ModifierButtons.LB));

            // ZeroStep alone zeroes all axes; with LOCK it moves to safe Z.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnZeroAllAxesID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ZeroStep]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSafeZId, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.ZeroStep], ModifierButtons.LB));

            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnJogModeContID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.Cont]));

            // The MCoordModeSwitcher key is bound to the BtnMCoordID action.
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnMCoordID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.MCoordModeSwitcher]));

            // Each selector position from X to C maps to its own jog axis, six in all, compared
            // with four on the WHB04L.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogXAnalogID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.X]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogYAnalogID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.Y]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogZAnalogID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.Z]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogAAnalogID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.A]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogBAnalogID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.B]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogCAnalogID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.C]));
            // The inch and jog selector positions are bound to current-axis jog actions at the
            // very-low, low and max settings. The switch enum names and the PMID names do not
            // match word for word.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogCurrentAxisVeryLowID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.InchCurrentVery]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogCurrentAxisLowID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.InchCurrent]));
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.JogCurrentAxisMaxID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.JogCurrent]));
            // The F selector drives the incremental feed-rate override with 5 and 200, matching
            // the WHB04L Feedrate control.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.FROverrideIncrementalID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.F], 5, 200));
        }

        /// <summary>
        /// In Milling, SetZ needs LOCK to probe Z, Coolant toggles the spindle, and S1 and S0 raise
        /// and lower spindle speed. The S selector drives the spindle override with 0 and 200.
        /// </summary>
        private static void FillWhb04BPendantProfileMillingShortcuts(Whb04BPendantProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnProbeZID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.SetZ], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpToggleID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.Coolant]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpPlusID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.S1]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.BtnSpMinusID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.S0]));

            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.SPOverrideIncrementalID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.S], 0, 200));
        }

        /// <summary>
        /// In Plasma, SetZ with LOCK starts probing and Coolant sets the torch. S1 and S0 are bound
        /// to DefaultCompositeID instead of spindle speed.
        /// </summary>
        private static void FillWhb04BPendantProfilePlasmaShortcuts(Whb04BPendantProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnProbeStartID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.SetZ], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.S1]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.S0]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.PlasmaBtnSetTorchID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.Coolant]));

            // The S selector drives incremental voltage here. Unlike the Milling S entry and the
            // WHB04L voltage entry, it passes no range arguments.
            newProfile.AxisShortcuts.Add(new AxisShortcutMinMax(PMID.PlasmaVoltageIncrementalID, PluginConstants.WHB04BPendantAxisMappings[XHCModule.WHB04BSwitchControl.S]));
        }

        /// <summary>
        /// Oxyfuel mirrors Plasma's key bindings but binds nothing to the S selector, so that
        /// selector position has no axis entry in this profile.
        /// </summary>
        private static void FillWhb04BPendantProfileOxyfuelShortcuts(Whb04BPendantProfile newProfile)
        {
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnProbeStartID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.SetZ], ModifierButtons.LB));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PMID.OxyBtnSetTorchID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.Coolant]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.S1]));
            newProfile.ButtonShortcuts.Add(new ButtonShortcut(PluginConstants.DefaultCompositeID, PluginConstants.WHB04BPendantButtonMappings[XHCModule.WHB04BPendantControl.S0]));
        }
        #endregion

    }

}
