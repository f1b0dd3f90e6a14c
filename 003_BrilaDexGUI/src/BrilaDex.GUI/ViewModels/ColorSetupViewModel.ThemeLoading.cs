/*
 * Turns hex text into WPF colors, tests whether a resource dictionary belongs to the current
 * theme, and loads a saved color setup from a text file into this view model. ParseStringToColor
 * screens a string's shape before passing it to WPF's ColorConverter.
 * AssetDictionaryForCurrentTheme does a plain substring test on a dictionary's source path.
 * LoadColorSetup reads the file one line per color, with each line holding a JSON-encoded string,
 * and assigns the lines to the Hex properties in a fixed order, so the file's line order must
 * match the assignment order exactly. Later groups of lines are optional, which lets shorter files
 * still load.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Returns true only when the text was converted; outColor is passed by ref and is left
        /// untouched on any failure, so the caller's previous color survives. Callers must pass a
        /// non-null string, since StartsWith is called on it directly.
        /// </summary>
        private static bool ParseStringToColor(string s, ref Color outColor)
        {
            bool retVal = false;

            // Accepts "#" plus 6 or 8 characters: length 7 ("#RRGGBB") gives (7-1)%2 == 0 and
            // length 9 ("#AARRGGBB") gives 8%2 == 0, while length 8 gives 7%2 == 1 and is
            // rejected. Short forms such as "#FFF" (length 4) never reach the converter.
            if (s.StartsWith("#", StringComparison.Ordinal) && s.Length >= 7 && s.Length <= 9 && (s.Length - 1) % 2 == 0)
            {
                try
                {
                    // Only a FormatException is caught below; any other exception type thrown by
                    // the converter propagates to the caller.
                    object parsedColor = ColorConverter.ConvertFromString(s);

                    if (parsedColor != null)
                    {
                        // Unboxes the converter's object result into the Color struct before the
                        // success flag is set.
                        outColor = (Color)parsedColor;
                        retVal = true;
                    }
                }
                catch (FormatException)
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns true only when c is non-null, has a Source, and that Source's OriginalString is
        /// non-empty and contains the text of MMEGlobalInfo.CurrentTheme. Each failed check yields
        /// false rather than throwing.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062", MessageId = "0", Justification = "c already checked to be not null.")]
        private bool AssetDictionaryForCurrentTheme(ResourceDictionary c)
        {
            bool retVal = false;

            // The static object.Equals tests for null without going through any overloaded
            // equality operator on the dictionary type.
            if (Equals(null, c))
            {
                retVal = false;
            }
            else if (null == c.Source)
            {
                retVal = false;
            }
            else if (string.IsNullOrEmpty(c.Source.OriginalString))
            {
                retVal = false;
            }
            else
            {
                // string.Contains is an ordinal, case-sensitive substring test, so the theme name
                // can match anywhere in the path, including inside a longer folder or file name.
                retVal = c.Source.OriginalString.Contains(MMEGlobalInfo.CurrentTheme.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Any exception raised while opening or reading the file, deserializing a line, or casting
        /// its result is caught and logged at Error level. Properties assigned before the failure
        /// keep their new values, and the rest keep their old ones, so a failed load can leave a
        /// mix of both setups.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "No unrecoverable errors.")]
        private void LoadColorSetup(string filePath)
        {
            try
            {
                // The entry and exit log lines bracket the load, so an entry line without a
                // matching exit line marks a load that failed.
                PMExceptionHandler.Log(string.Concat("LoadColorSetup(\"", filePath, "\"): Entered."), PMExceptionHandler.Level.Info);
                using (StreamReader sr = new StreamReader(filePath))
                {
                    this.FontColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.DisabledFontColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.PrimaryBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.SecondaryBackgroundHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.DisabledPrimaryBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.DisabledSecondaryBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.TertiaryBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.ScrollBarThumbBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.GlowEffectColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.HighlightColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.ButtonBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.DisabledButtonBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.ButtonDownBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.ButtonDownBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.ButtonDownMouseOverBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.ButtonDownDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.ButtonDisabledLedTriggerColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.GroupBoxBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.AlternateBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.AlternateLightBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.GroupBodyBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.TabControlHeaderMouseOverColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.BtnOnOffIconOffColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.BtnOnOffIconOnColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.ErrorColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.WarningIconColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.LedGreenColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.LedGreenBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.LedGreenOffColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.GreenGlowEffectColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.LedYellowColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.LedYellowOffColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.LedYellowBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.YellowGlowEffectColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    this.LedRedColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.LedRedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.LedRedOffColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    this.RedGlowEffectColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                    // The optional groups are guarded only by an EndOfStream check before each
                    // group's first line, so a file must contain each group whole. A 41-line file,
                    // for example, sets the three axis colors and leaves the logo and all later
                    // properties unchanged.
                    if (!sr.EndOfStream)
                    {
                        this.AxisFontColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.AxisDisabledFontColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.AxisReadonlyFontColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    }

                    if (!sr.EndOfStream)
                    {
                        this.LogoBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.LogoFontColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.LogoPolylineColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    }

                    // The on/off button group takes the next 10 lines, 42 to 51, in the order
                    // pressed, released, pressed-disabled and released-disabled.
                    if (!sr.EndOfStream)
                    {
                        this.BtnOnOffPressedBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnOnOffPressedMouseOverBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnOnOffPressedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnOnOffReleasedBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnOnOffReleasedMouseOverBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnOnOffReleasedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnOnOffPressedDisabledBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnOnOffPressedDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnOnOffReleasedDisabledBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnOnOffReleasedDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    }

                    // The stop and start buttons share one guard, so their 20 lines, 52 to 71,
                    // must appear together, with the 10 stop lines before the 10 start lines.
                    if (!sr.EndOfStream)
                    {
                        this.BtnStopPressedBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStopPressedMouseOverBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStopPressedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStopReleasedBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStopReleasedMouseOverBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStopReleasedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStopPressedDisabledBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStopPressedDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStopReleasedDisabledBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStopReleasedDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStartPressedBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStartPressedMouseOverBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStartPressedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStartReleasedBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStartReleasedMouseOverBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStartReleasedBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStartPressedDisabledBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStartPressedDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));

                        this.BtnStartReleasedDisabledBackgroundColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                        this.BtnStartReleasedDisabledBorderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    }

                    // The last optional line, 72, holds the tab header color; any lines after it
                    // are ignored.
                    if (!sr.EndOfStream)
                    {
                        this.TabControlHeaderColorHex = (string)(JsonConvert.DeserializeObject(sr.ReadLine(), typeof(string)));
                    }
                }

                // Reached only when every read succeeded, so the exit is not logged for a failed
                // load.
                PMExceptionHandler.Log(string.Concat("LoadColorSetup(\"", filePath, "\"): Exiting."), PMExceptionHandler.Level.Info);
            }
            catch (Exception e)
            {
                // The exception is logged but not rethrown, so the caller gets no sign that the
                // load failed.
                PMExceptionHandler.Log(e, PMExceptionHandler.Level.Error);
            }
        }
    }
}
