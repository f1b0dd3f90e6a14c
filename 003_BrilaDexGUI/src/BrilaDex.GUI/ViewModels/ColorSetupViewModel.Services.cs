using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// ColorSetupViewModel's services, string look-ups and the hex/colour helpers under the names its pieces call.
    /// </summary>
    public partial class ColorSetupViewModel
    {
        /// <summary>
        /// Property names of the numbered look-ups the pieces raise.
        /// </summary>
        private static readonly Dictionary<int, string> PropertyNameTable = new Dictionary<int, string> { { 9384, "LedRedBorderColorHex" }, { 9428, "LedRedBorderColor" }, { 9466, "LedRedOffColorHex" }, { 9504, "LedRedOffColor" }, { 9536, "RedGlowEffectColorHex" }, { 9582, "RedGlowEffectColor" }, { 9622, "BtnOnOffPressedBackgroundColorHex" }, { 9692, "BtnOnOffPressedBackgroundColor" }, { 9756, "BtnOnOffPressedMouseOverBackgroundColorHex" }, { 9844, "BtnOnOffPressedMouseOverBackgroundColor" }, { 9926, "BtnOnOffPressedBorderColorHex" }, { 9988, "BtnOnOffPressedBorderColor" }, { 10044, "BtnOnOffReleasedBackgroundColorHex" } };

        private static readonly Dictionary<int, string> ResolvedNameTable = new Dictionary<int, string> { { 7446, "DisabledButtonBackgroundColor" }, { 7508, "ButtonDownBackgroundColorHex" }, { 7568, "ButtonDownBackgroundColor" }, { 7622, "ButtonDownBorderColorHex" }, { 7674, "ButtonDownBorderColor" }, { 7720, "ButtonDownMouseOverBorderColorHex" }, { 7790, "ButtonDownMouseOverBorderColor" }, { 7854, "ButtonDownDisabledBorderColorHex" }, { 7922, "ButtonDownDisabledBorderColor" }, { 7984, "ButtonDisabledLedTriggerColorHex" }, { 8052, "ButtonDisabledLedTriggerColor" }, { 8114, "GroupBoxBorderColorHex" }, { 8162, "GroupBoxBorderColor" } };

        ClientVisualState _clientVisualState;
        ThemeManager _themeManager;
        Dictionary<string, string[]> _mandatoryColorNames;
        readonly ColorConverter _hexColorConverter = new ColorConverter();

        public ColorSetupViewModel()
        {
            _clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _themeManager = SimpleIoc.Default.GetInstance<ThemeManager>();
            InitCommandObjects();
            PreFillColorsList();
        }

        /// <summary>
        /// The theme the colours are edited for.
        /// </summary>
        private static class MMEGlobalInfo
        {
            public static ThemeEntity CurrentTheme => SimpleIoc.Default.GetInstance<ThemeManager>().CurrentTheme;
        }

        // the hex-to-colour parse under the names the pieces call it
        private static class ColorRegistry
        {
            public static bool IColorFromHex(string value, out Color color) => TryParse(value, out color);
        }

        private static class ColorParser
        {
            public static bool InputColorIsValid(string value, out Color color) => TryParse(value, out color);
        }

        private static class ColorProcessor
        {
            public static bool HexToSystemColor(string value, out Color color) => TryParse(value, out color);
        }

        private static bool TryParse(string value, out Color color)
        {
            color = default(Color);
            return ParseStringToColor(value, ref color);
        }

        private bool TryParseColor(string value, out Color color) => TryParse(value, out color);
        private static bool TryParseHexColor(string value, ref Color color) => ParseStringToColor(value, ref color);
        private static bool TryConvertFromHexString(string value, out Color color) => TryParse(value, out color);
        private static bool HexStringToColor(string value, out Color color) => TryParse(value, out color);
        private static bool ColorFromHexString(string value, out Color color) => TryParse(value, out color);
        private static bool StringToColorValidator(string value, out Color color) => TryParse(value, out color);
        private static object uy(ColorConverter converter, Color value) => converter.ConvertTo(value, typeof(string));

        private static string AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(int id) => PropertyNameTable[id];
        private static string ResolveString(int id) => ResolvedNameTable[id];

        /// <summary>
        /// A colour changed: the views and the application's resource dictionaries follow it.
        /// </summary>
        private void OnColorChanged(string colorName)
        {
            RaisePropertyChanged(colorName);
            SynchronizeResourceDictionaries(colorName);
        }

        private void NotifyColorHasChanged(string colorName) => OnColorChanged(colorName);
        private void ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(string colorName) => SynchronizeResourceDictionaries(colorName);
        private void ClearHashCache(string hexPropertyName) => RaisePropertyChanged(hexPropertyName);
        private static void TestForEnableSafeButton(object changedValue) => CommandManager.InvalidateRequerySuggested();

        private Color GetColorByName(string colorName) => (Color)GetType().GetProperty(colorName).GetValue(this);
        private bool IsColorDictionary(ResourceDictionary dictionary) => AssetDictionaryForCurrentTheme(dictionary);

        private void WindowClosing_Executed() => OnWindowClosing();
        private void WindowIsLoaded_Executed(RoutedEventArgs e) => OnWindowLoaded(e);
        private void SaveColorsToFileCommand_Executed() => SaveColors();
        private void LoadFromFileCommand_Executed() => LoadFile();
        private void LoadColorsFromFile(string fileName) => LoadColorSetup(fileName);
        private void LoadColorFromFile(string fileName) => LoadColorSetup(fileName);
    }
}
