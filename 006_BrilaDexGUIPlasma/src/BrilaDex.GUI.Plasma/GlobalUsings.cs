// The cutting parameters under the name the Source PresetViewModel piece gives them.
global using PresetParameter = BrilaDex.GUI.Plasma.Enumerations.CuttingParameterType;
// The module's language dictionary under the name the plasma settings view model gives it.
global using LanguageManager = BrilaDex.GUI.Plasma.Core.PlasmaLocalizationManager;
