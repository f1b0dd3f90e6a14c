/*
 * Saves the current color settings to a new theme file and lets the user pick a saved file to load
 * back. Both methods work in a per-theme folder built from the client theme directory and
 * _themeManager.CurrentTheme, and create that folder when it is missing. A file saved under one
 * theme therefore appears in the load dialog's starting folder only while that same theme is
 * current. SaveColors writes one JSON-serialized color value per line in a fixed order. LoadFile
 * only picks the path and passes it to LoadColorsFromFile.
 */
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
using Newtonsoft.Json;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        private void SaveColors()
        {
            try
            {
                // If CurrentTheme.ToString() gives "Dark", the target folder is
                // ClientThemeDirectoryPath joined with "Dark".
                string themeFileDir = Path.Combine(PMConstants.ClientThemeDirectoryPath, _themeManager.CurrentTheme.ToString());

                // Directory.CreateDirectory also builds any missing parent folders, so the first
                // save works even when the theme root folder does not exist yet.
                if (!Directory.Exists(themeFileDir))
                {
                    Directory.CreateDirectory(themeFileDir);
                }

                // A fresh Guid makes every save a new file, such as theme_ followed by 36
                // characters of hex digits and dashes, then .xml. Earlier saves are never
                // overwritten or removed here.
                string name = Path.Combine(themeFileDir, string.Concat("theme_", Guid.NewGuid(), ".xml"));

                // This entry is logged before the file is opened, so the intended path is recorded
                // even if the write below throws.
                PMExceptionHandler.Log(string.Concat("Saving theme file to: ", name), PMExceptionHandler.Level.Information, "");

                // StreamWriter with only a path creates the file, or truncates an existing one,
                // and writes UTF-8. Disposing it at the end of the using block flushes and closes
                // the file before the "Saved" entry is logged.
                using (StreamWriter output = new StreamWriter(name))
                {
                    // SerializeObject with default settings emits unindented JSON, so each value
                    // takes exactly one line, and a null value is written as null. The line order
                    // of these calls is the file layout: inserting, removing or reordering a call
                    // shifts the position of every value after it.
                    output.WriteLine(JsonConvert.SerializeObject(FontColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(DisabledFontColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(PrimaryBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(SecondaryBackgroundHex));

                    output.WriteLine(JsonConvert.SerializeObject(DisabledPrimaryBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(DisabledSecondaryBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(TertiaryBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ScrollBarThumbBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(GlowEffectColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(HighlightColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ButtonBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(DisabledButtonBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ButtonDownBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ButtonDownBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ButtonDownMouseOverBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ButtonDownDisabledBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ButtonDisabledLedTriggerColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(GroupBoxBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(AlternateBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(AlternateLightBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(GroupBodyBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(TabControlHeaderMouseOverColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffIconOffColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffIconOnColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(ErrorColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(WarningIconColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedGreenColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedGreenBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedGreenOffColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(GreenGlowEffectColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedYellowColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedYellowOffColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedYellowBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(YellowGlowEffectColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedRedColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedRedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LedRedOffColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(RedGlowEffectColorHex));

                    // The axis, logo and on/off button values continue the same fixed sequence.
                    // Each value's position in the file equals its position in this list.
                    output.WriteLine(JsonConvert.SerializeObject(AxisFontColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(AxisDisabledFontColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(AxisReadonlyFontColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LogoBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LogoFontColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(LogoPolylineColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffPressedBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffPressedMouseOverBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffPressedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffReleasedBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffReleasedMouseOverBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffReleasedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffPressedDisabledBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffPressedDisabledBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffReleasedDisabledBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnOnOffReleasedDisabledBorderColorHex));

                    // The stop and start button groups each write ten values in the same sub-order
                    // as the on/off button group above.
                    output.WriteLine(JsonConvert.SerializeObject(BtnStopPressedBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopPressedMouseOverBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopPressedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopReleasedBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopReleasedMouseOverBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopReleasedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopPressedDisabledBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopPressedDisabledBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopReleasedDisabledBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStopReleasedDisabledBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartPressedBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartPressedMouseOverBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartPressedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartReleasedBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartReleasedMouseOverBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartReleasedBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartPressedDisabledBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartPressedDisabledBorderColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartReleasedDisabledBackgroundColorHex));

                    output.WriteLine(JsonConvert.SerializeObject(BtnStartReleasedDisabledBorderColorHex));

                    // This is the last line written. Adding a value after it leaves the line
                    // positions of all earlier values unchanged.
                    output.WriteLine(JsonConvert.SerializeObject(TabControlHeaderColorHex));
                }

                // This line is reached only after the using block has closed the file, so this
                // entry means the write finished without an exception.
                PMExceptionHandler.Log(string.Concat("Saved theme file to: ", name), PMExceptionHandler.Level.Information, "");
            }
            catch (Exception exc)
            {
                // Any exception in the try block, from creating the folder, opening the file or
                // writing, is logged and swallowed, so the caller gets no failure signal. A write
                // that fails partway leaves a shorter file on disk, because the using block still
                // closes it.
                PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Exception, "");
            }
        }

        /// <summary>
        /// This method has no try/catch, so a failure creating the folder, or any exception from
        /// LoadColorsFromFile, reaches the caller.
        /// </summary>
        private void LoadFile()
        {
            string initialFolder = Path.Combine(PMConstants.ClientThemeDirectoryPath, _themeManager.CurrentTheme.ToString());

            // Creating the folder first means the dialog can start inside the theme folder even
            // before anything has been saved for this theme.
            if (!Directory.Exists(initialFolder))
            {
                Directory.CreateDirectory(initialFolder);
            }

            OpenFileDialog dialog = new OpenFileDialog();

            // The filter string is "label|pattern", so the dialog lists only files ending in .xml.
            dialog.Filter = "Theme File (*.xml)|*.xml";
            // This is only the starting folder. The user can browse elsewhere, so the chosen file
            // may come from any directory.
            dialog.InitialDirectory = initialFolder;

            bool? result;

            // ShowDialog returns a nullable bool: true when the user confirms a file, false when
            // they cancel.
            result = dialog.ShowDialog();

            // Together with the next check, this returns early for both null and false, so loading
            // happens only when the result is exactly true.
            if (!result.HasValue)
            {
                return;
            }
            if (!result.Value)
            {
                return;
            }

            // FileName holds the full path of the selected file, which is passed as is to
            // LoadColorsFromFile.
            string fileName = dialog.FileName;
            LoadColorsFromFile(fileName);
        }
    }
}
