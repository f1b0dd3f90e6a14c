using System;
using System.Linq;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Core;
using Microsoft.Win32;
using System.IO;
using System.Windows;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        private void SaveColors()
        {
            try
            {
                string themeFileDir = Path.Combine(PMConstants.ClientThemeDirectoryPath, _themeManager.CurrentTheme.ToString());

                if (!Directory.Exists(themeFileDir))
                {
                    Directory.CreateDirectory(themeFileDir);
                }

                string name = Path.Combine(themeFileDir, string.Concat("theme_", Guid.NewGuid()));

                PMExceptionHandler.Log(string.Concat("Saving theme file to: ", name), PMExceptionHandler.Level.Information, "");

                using (StreamWriter output = new StreamWriter(name))
                {
                    output.WriteLine(string.Concat("FontColorHex", FontColorHex));

                    output.WriteLine(string.Concat("DisabledFontColorHex", DisabledFontColorHex));

                    output.WriteLine(string.Concat("PrimaryBackgroundColorHex", PrimaryBackgroundColorHex));

                    output.WriteLine(string.Concat("SecondaryBackgroundHex", SecondaryBackgroundHex));

                    output.WriteLine(string.Concat("DisabledPrimaryBackgroundColorHex", DisabledPrimaryBackgroundColorHex));

                    output.WriteLine(string.Concat("DisabledSecondaryBackgroundColorHex", DisabledSecondaryBackgroundColorHex));

                    output.WriteLine(string.Concat("TertiaryBackgroundColorHex", TertiaryBackgroundColorHex));

                    output.WriteLine(string.Concat("ScrollBarThumbBackgroundColorHex", ScrollBarThumbBackgroundColorHex));

                    output.WriteLine(string.Concat("GlowEffectColorHex", GlowEffectColorHex));

                    output.WriteLine(string.Concat("HighlightColorHex", HighlightColorHex));

                    output.WriteLine(string.Concat("ButtonBackgroundColorHex", ButtonBackgroundColorHex));

                    output.WriteLine(string.Concat("DisabledButtonBackgroundColorHex", DisabledButtonBackgroundColorHex));

                    output.WriteLine(string.Concat("ButtonDownBackgroundColorHex", ButtonDownBackgroundColorHex));

                    output.WriteLine(string.Concat("ButtonDownBorderColorHex", ButtonDownBorderColorHex));

                    output.WriteLine(string.Concat("ButtonDownMouseOverBorderColorHex", ButtonDownMouseOverBorderColorHex));

                    output.WriteLine(string.Concat("ButtonDownDisabledBorderColorHex", ButtonDownDisabledBorderColorHex));

                    output.WriteLine(string.Concat("ButtonDisabledLedTriggerColorHex", ButtonDisabledLedTriggerColorHex));

                    output.WriteLine(string.Concat("GroupBoxBorderColorHex", GroupBoxBorderColorHex));

                    output.WriteLine(string.Concat("AlternateBorderColorHex", AlternateBorderColorHex));

                    output.WriteLine(string.Concat("AlternateLightBorderColorHex", AlternateLightBorderColorHex));

                    output.WriteLine(string.Concat("GroupBodyBackgroundColorHex", GroupBodyBackgroundColorHex));

                    output.WriteLine(string.Concat("TabControlHeaderMouseOverColorHex", TabControlHeaderMouseOverColorHex));

                    output.WriteLine(string.Concat("BtnOnOffIconOffColorHex", BtnOnOffIconOffColorHex));

                    output.WriteLine(string.Concat("BtnOnOffIconOnColorHex", BtnOnOffIconOnColorHex));

                    output.WriteLine(string.Concat("ErrorColorHex", ErrorColorHex));

                    output.WriteLine(string.Concat("WarningIconColorHex", WarningIconColorHex));

                    output.WriteLine(string.Concat("LedGreenColorHex", LedGreenColorHex));

                    output.WriteLine(string.Concat("LedGreenBorderColorHex", LedGreenBorderColorHex));

                    output.WriteLine(string.Concat("LedGreenOffColorHex", LedGreenOffColorHex));

                    output.WriteLine(string.Concat("GreenGlowEffectColorHex", GreenGlowEffectColorHex));

                    output.WriteLine(string.Concat("LedYellowColorHex", LedYellowColorHex));

                    output.WriteLine(string.Concat("LedYellowOffColorHex", LedYellowOffColorHex));

                    output.WriteLine(string.Concat("LedYellowBorderColorHex", LedYellowBorderColorHex));

                    output.WriteLine(string.Concat("YellowGlowEffectColorHex", YellowGlowEffectColorHex));

                    output.WriteLine(string.Concat("LedRedColorHex", LedRedColorHex));

                    output.WriteLine(string.Concat("LedRedBorderColorHex", LedRedBorderColorHex));

                    output.WriteLine(string.Concat("LedRedOffColorHex", LedRedOffColorHex));

                    output.WriteLine(string.Concat("RedGlowEffectColorHex", RedGlowEffectColorHex));

                    output.WriteLine(string.Concat("BtnOnOffPressedBackgroundColorHex", BtnOnOffPressedBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnOnOffPressedMouseOverBackgroundColorHex", BtnOnOffPressedMouseOverBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnOnOffPressedBorderColorHex", BtnOnOffPressedBorderColorHex));

                    output.WriteLine(string.Concat("BtnOnOffReleasedBackgroundColorHex", BtnOnOffReleasedBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnOnOffReleasedMouseOverBackgroundColorHex", BtnOnOffReleasedMouseOverBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnOnOffReleasedBorderColorHex", BtnOnOffReleasedBorderColorHex));

                    output.WriteLine(string.Concat("BtnOnOffPressedDisabledBackgroundColorHex", BtnOnOffPressedDisabledBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnOnOffPressedDisabledBorderColorHex", BtnOnOffPressedDisabledBorderColorHex));

                    output.WriteLine(string.Concat("BtnOnOffReleasedDisabledBackgroundColorHex", BtnOnOffReleasedDisabledBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnOnOffReleasedDisabledBorderColorHex", BtnOnOffReleasedDisabledBorderColorHex));

                    output.WriteLine(string.Concat("BtnStopPressedBackgroundColorHex", BtnStopPressedBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStopPressedMouseOverBackgroundColorHex", BtnStopPressedMouseOverBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStopPressedBorderColorHex", BtnStopPressedBorderColorHex));

                    output.WriteLine(string.Concat("BtnStopReleasedBackgroundColorHex", BtnStopReleasedBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStopReleasedMouseOverBackgroundColorHex", BtnStopReleasedMouseOverBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStopReleasedBorderColorHex", BtnStopReleasedBorderColorHex));

                    output.WriteLine(string.Concat("BtnStopPressedDisabledBackgroundColorHex", BtnStopPressedDisabledBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStopPressedDisabledBorderColorHex", BtnStopPressedDisabledBorderColorHex));

                    output.WriteLine(string.Concat("BtnStopReleasedDisabledBackgroundColorHex", BtnStopReleasedDisabledBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStopReleasedDisabledBorderColorHex", BtnStopReleasedDisabledBorderColorHex));

                    output.WriteLine(string.Concat("BtnStartPressedBackgroundColorHex", BtnStartPressedBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStartPressedMouseOverBackgroundColorHex", BtnStartPressedMouseOverBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStartPressedBorderColorHex", BtnStartPressedBorderColorHex));

                    output.WriteLine(string.Concat("BtnStartReleasedBackgroundColorHex", BtnStartReleasedBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStartReleasedMouseOverBackgroundColorHex", BtnStartReleasedMouseOverBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStartReleasedBorderColorHex", BtnStartReleasedBorderColorHex));

                    output.WriteLine(string.Concat("BtnStartPressedDisabledBackgroundColorHex", BtnStartPressedDisabledBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStartPressedDisabledBorderColorHex", BtnStartPressedDisabledBorderColorHex));

                    output.WriteLine(string.Concat("BtnStartReleasedDisabledBackgroundColorHex", BtnStartReleasedDisabledBackgroundColorHex));

                    output.WriteLine(string.Concat("BtnStartReleasedDisabledBorderColorHex", BtnStartReleasedDisabledBorderColorHex));

                    output.WriteLine(string.Concat("LogoBackgroundColorHex", LogoBackgroundColorHex));

                    output.WriteLine(string.Concat("LogoFontColorHex", LogoFontColorHex));

                    output.WriteLine(string.Concat("LogoPolylineColorHex", LogoPolylineColorHex));

                    output.WriteLine(string.Concat("AxisFontColorHex", AxisFontColorHex));

                    output.WriteLine(string.Concat("AxisDisabledFontColorHex", AxisDisabledFontColorHex));

                    output.WriteLine(string.Concat("AxisReadonlyFontColorHex", AxisReadonlyFontColorHex));

                    output.WriteLine(string.Concat("TabControlHeaderColorHex", TabControlHeaderColorHex));
                }

                PMExceptionHandler.Log(string.Concat("Saved theme file to: ", name), PMExceptionHandler.Level.Information, "");
            }
            catch (Exception exc)
            {
                PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Exception, "");
            }
        }

        private void LoadFile()
        {
            string initialFolder = Path.Combine(PMConstants.ClientThemeDirectoryPath, _themeManager.CurrentTheme.ToString());

            if (!Directory.Exists(initialFolder))
            {
                Directory.CreateDirectory(initialFolder);
            }

            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = "Theme File (*.xml)|*.xml";
            dialog.InitialDirectory = initialFolder;

            bool? result;

            result = dialog.ShowDialog();

            if (!result.HasValue)
            {
                return;
            }
            if (!result.Value)
            {
                return;
            }

            string fileName = dialog.FileName;
            LoadColorsFromFile(fileName);
        }
    }
}
