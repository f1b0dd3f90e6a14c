/*
 * Copies theme colours out of the application's merged resource dictionaries into this view
 * model's Color properties, so the colour setup screen starts from the values the running theme
 * actually uses. One private method walks every merged dictionary in order and, for each of a
 * fixed set of resource keys, assigns the stored Color to a matching property. Keys and properties
 * pair up one to one, but several property names differ from their keys (Img to Logo, Oxc to Axis,
 * Alt to Alternate, Grb to GroupBox or GroupBody). Properties whose key appears in no dictionary
 * keep whatever value they held before the call.
 */
using System;
using BrilaDex.GUI.Shared;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Media;
using System.Windows;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets its result purely by side effect: it returns nothing and only writes properties
        /// through their setters, so whatever those setters do runs once for every dictionary that
        /// holds the key. Application.Current must be non-null when this runs, because the loop
        /// reads its Resources without a check. If the application has no merged dictionaries, the
        /// loop body never runs and every colour property stays unchanged.
        /// </summary>
        private void ChangeColorsInGuiStartup()
        {
            // Dictionaries are visited in the order they appear in MergedDictionaries, and a later
            // dictionary overwrites an earlier one for the same key. Example: if dictionary 0
            // holds ErrorColor and HighlightColor and dictionary 1 holds only ErrorColor,
            // ErrorColor ends with dictionary 1's value and HighlightColor with dictionary 0's
            // value. Reordering the merged dictionaries therefore changes which colours this
            // method picks up.
            foreach (ResourceDictionary Dictionary in Application.Current.Resources.MergedDictionaries)
            {
                #region GroupBox Header Colors
                // Each block checks for the key first and reads it second, so a dictionary lacking
                // a key is simply skipped for that property. Without the check, a missing entry
                // would reach the (Color) cast, which fails on anything that is not a boxed Color.
                // Every block below follows this same check-then-read shape.
                if (Dictionary.Contains("GrbHeaderTabControlHeader"))
                {
                    // The explicit cast requires the resource to be stored as a Color value; an
                    // entry under the same key holding a brush or any other type throws
                    // InvalidCastException here and ends the whole loop, leaving later properties
                    // unassigned.
                    this.TabControlHeaderColor = (Color)Dictionary["GrbHeaderTabControlHeader"];
                }

                if (Dictionary.Contains("GrbHeaderTabControlHeaderMouseOver"))
                {
                    this.TabControlHeaderMouseOverColor = (Color)Dictionary["GrbHeaderTabControlHeaderMouseOver"];
                }
                #endregion

                #region ScrollBar Colors
                // Only the thumb background is read for scroll bars; the Scb key prefix maps to
                // the ScrollBar property prefix.
                if (Dictionary.Contains("ScbThumbBackgroundColor"))
                {
                    this.ScrollBarThumbBackgroundColor = (Color)Dictionary["ScbThumbBackgroundColor"];
                }
                #endregion
                #region Logo Colors
                // Logo colours come from keys with the Img prefix, so a search for "Logo" in the
                // resources will not find them; rename a key here and in the dictionary together.
                if (Dictionary.Contains("ImgPolylineColor"))
                {
                    this.LogoPolylineColor = (Color)Dictionary["ImgPolylineColor"];
                }

                if (Dictionary.Contains("ImgFontColor"))
                {
                    this.LogoFontColor = (Color)Dictionary["ImgFontColor"];
                }

                if (Dictionary.Contains("ImgBackgroundColor"))
                {
                    this.LogoBackgroundColor = (Color)Dictionary["ImgBackgroundColor"];
                }
                #endregion
                #region OxyChart Colors
                // Chart axis colours are read from keys prefixed Oxc and written to properties
                // prefixed Axis; the normal, read-only and disabled font colours are three
                // separate entries, and any of them may be absent independently.
                if (Dictionary.Contains("OxcFontColor"))
                {
                    this.AxisFontColor = (Color)Dictionary["OxcFontColor"];
                }

                if (Dictionary.Contains("OxcReadonlyFontColor"))
                {
                    this.AxisReadonlyFontColor = (Color)Dictionary["OxcReadonlyFontColor"];
                }

                if (Dictionary.Contains("OxcDisabledFontColor"))
                {
                    this.AxisDisabledFontColor = (Color)Dictionary["OxcDisabledFontColor"];
                }
                #endregion
                #region Button Colors

                // The two button font keys feed the unprefixed FontColor and DisabledFontColor
                // properties, so these properties carry the button theme's font colours rather
                // than a separate general font entry.
                if (Dictionary.Contains("BtnFontColor"))
                {
                    this.FontColor = (Color)Dictionary["BtnFontColor"];
                }

                if (Dictionary.Contains("BtnDisabledFontColor"))
                {
                    this.DisabledFontColor = (Color)Dictionary["BtnDisabledFontColor"];
                }

                if (Dictionary.Contains("BtnBackgroundColor"))
                {
                    // Background and pressed-state colours are kept apart: BtnBackgroundColor sets
                    // the normal background, while the BtnDown keys below set the pressed
                    // background and its border variants.
                    this.ButtonBackgroundColor = (Color)Dictionary["BtnBackgroundColor"];
                }

                if (Dictionary.Contains("BtnDownBackgroundColor"))
                {
                    this.ButtonDownBackgroundColor = (Color)Dictionary["BtnDownBackgroundColor"];
                }

                if (Dictionary.Contains("BtnDownBorderColor"))
                {
                    this.ButtonDownBorderColor = (Color)Dictionary["BtnDownBorderColor"];
                }

                if (Dictionary.Contains("BtnDownDisabledBorderColor"))
                {
                    this.ButtonDownDisabledBorderColor = (Color)Dictionary["BtnDownDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnDownMouseOverBorderColor"))
                {
                    this.ButtonDownMouseOverBorderColor = (Color)Dictionary["BtnDownMouseOverBorderColor"];
                }

                // This LED-trigger colour is grouped with the button keys and uses the Btn prefix,
                // unlike the Led-prefixed keys in the next group.
                if (Dictionary.Contains("BtnDisabledLedTriggerColor"))
                {
                    this.ButtonDisabledLedTriggerColor = (Color)Dictionary["BtnDisabledLedTriggerColor"];
                }
                #endregion
                #region Led colors
                // Each LED colour (red, yellow, green) is read as four independent entries: on
                // colour, border, off colour and glow. The glow keys start with the colour name
                // instead of Led, for example RedGlowEffectColor, so the pattern is not uniform
                // across the four.
                if (Dictionary.Contains("LedRedColor"))
                {
                    this.LedRedColor = (Color)Dictionary["LedRedColor"];
                }

                if (Dictionary.Contains("LedRedBorderColor"))
                {
                    this.LedRedBorderColor = (Color)Dictionary["LedRedBorderColor"];
                }

                if (Dictionary.Contains("LedRedOffColor"))
                {
                    this.LedRedOffColor = (Color)Dictionary["LedRedOffColor"];
                }

                if (Dictionary.Contains("RedGlowEffectColor"))
                {
                    this.RedGlowEffectColor = (Color)Dictionary["RedGlowEffectColor"];
                }

                if (Dictionary.Contains("LedYellowColor"))
                {
                    this.LedYellowColor = (Color)Dictionary["LedYellowColor"];
                }

                if (Dictionary.Contains("LedYellowBorderColor"))
                {
                    this.LedYellowBorderColor = (Color)Dictionary["LedYellowBorderColor"];
                }

                if (Dictionary.Contains("LedYellowOffColor"))
                {
                    this.LedYellowOffColor = (Color)Dictionary["LedYellowOffColor"];
                }

                if (Dictionary.Contains("YellowGlowEffectColor"))
                {
                    this.YellowGlowEffectColor = (Color)Dictionary["YellowGlowEffectColor"];
                }

                // The green entries repeat the red and yellow shape exactly; adding a new LED
                // colour means adding all four key checks in the same way.
                if (Dictionary.Contains("LedGreenColor"))
                {
                    this.LedGreenColor = (Color)Dictionary["LedGreenColor"];
                }

                if (Dictionary.Contains("LedGreenBorderColor"))
                {
                    this.LedGreenBorderColor = (Color)Dictionary["LedGreenBorderColor"];
                }

                if (Dictionary.Contains("LedGreenOffColor"))
                {
                    this.LedGreenOffColor = (Color)Dictionary["LedGreenOffColor"];
                }

                if (Dictionary.Contains("GreenGlowEffectColor"))
                {
                    this.GreenGlowEffectColor = (Color)Dictionary["GreenGlowEffectColor"];
                }
                #endregion
                #region Start/Stop/On/Off Button Colors
                // In this group every key matches its property name exactly, so the strings double
                // as the property names. Start, Stop and OnOff each have pressed and released
                // states, each with border, background, mouse-over and disabled variants.
                if (Dictionary.Contains("BtnStartPressedBorderColor"))
                {
                    this.BtnStartPressedBorderColor = (Color)Dictionary["BtnStartPressedBorderColor"];
                }

                if (Dictionary.Contains("BtnStartPressedBackgroundColor"))
                {
                    this.BtnStartPressedBackgroundColor = (Color)Dictionary["BtnStartPressedBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStartPressedMouseOverBackgroundColor"))
                {
                    this.BtnStartPressedMouseOverBackgroundColor = (Color)Dictionary["BtnStartPressedMouseOverBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStartReleasedBorderColor"))
                {
                    this.BtnStartReleasedBorderColor = (Color)Dictionary["BtnStartReleasedBorderColor"];
                }

                if (Dictionary.Contains("BtnStartReleasedMouseOverBackgroundColor"))
                {
                    this.BtnStartReleasedMouseOverBackgroundColor = (Color)Dictionary["BtnStartReleasedMouseOverBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStartReleasedBackgroundColor"))
                {
                    this.BtnStartReleasedBackgroundColor = (Color)Dictionary["BtnStartReleasedBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStartPressedDisabledBorderColor"))
                {
                    this.BtnStartPressedDisabledBorderColor = (Color)Dictionary["BtnStartPressedDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnStartPressedDisabledBackgroundColor"))
                {
                    this.BtnStartPressedDisabledBackgroundColor = (Color)Dictionary["BtnStartPressedDisabledBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStartReleasedDisabledBorderColor"))
                {
                    this.BtnStartReleasedDisabledBorderColor = (Color)Dictionary["BtnStartReleasedDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnStartReleasedDisabledBackgroundColor"))
                {
                    this.BtnStartReleasedDisabledBackgroundColor = (Color)Dictionary["BtnStartReleasedDisabledBackgroundColor"];
                }

                // The order of blocks inside a group has no effect on the outcome, because each
                // key is checked and assigned independently of the others.
                if (Dictionary.Contains("BtnOnOffReleasedBorderColor"))
                {
                    this.BtnOnOffReleasedBorderColor = (Color)Dictionary["BtnOnOffReleasedBorderColor"];
                }

                if (Dictionary.Contains("BtnOnOffReleasedBackgroundColor"))
                {
                    this.BtnOnOffReleasedBackgroundColor = (Color)Dictionary["BtnOnOffReleasedBackgroundColor"];
                }

                if (Dictionary.Contains("BtnOnOffReleasedMouseOverBackgroundColor"))
                {
                    this.BtnOnOffReleasedMouseOverBackgroundColor = (Color)Dictionary["BtnOnOffReleasedMouseOverBackgroundColor"];
                }

                if (Dictionary.Contains("BtnOnOffReleasedDisabledBorderColor"))
                {
                    this.BtnOnOffReleasedDisabledBorderColor = (Color)Dictionary["BtnOnOffReleasedDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnOnOffReleasedDisabledBackgroundColor"))
                {
                    this.BtnOnOffReleasedDisabledBackgroundColor = (Color)Dictionary["BtnOnOffReleasedDisabledBackgroundColor"];
                }

                if (Dictionary.Contains("BtnOnOffPressedBorderColor"))
                {
                    this.BtnOnOffPressedBorderColor = (Color)Dictionary["BtnOnOffPressedBorderColor"];
                }

                if (Dictionary.Contains("BtnOnOffPressedBackgroundColor"))
                {
                    this.BtnOnOffPressedBackgroundColor = (Color)Dictionary["BtnOnOffPressedBackgroundColor"];
                }

                if (Dictionary.Contains("BtnOnOffPressedMouseOverBackgroundColor"))
                {
                    this.BtnOnOffPressedMouseOverBackgroundColor = (Color)Dictionary["BtnOnOffPressedMouseOverBackgroundColor"];
                }

                if (Dictionary.Contains("BtnOnOffPressedDisabledBorderColor"))
                {
                    this.BtnOnOffPressedDisabledBorderColor = (Color)Dictionary["BtnOnOffPressedDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnOnOffPressedDisabledBackgroundColor"))
                {
                    this.BtnOnOffPressedDisabledBackgroundColor = (Color)Dictionary["BtnOnOffPressedDisabledBackgroundColor"];
                }

                // The Stop keys are listed disabled-first, unlike the Start keys, which only
                // affects reading order, not the values assigned.
                if (Dictionary.Contains("BtnStopPressedDisabledBorderColor"))
                {
                    this.BtnStopPressedDisabledBorderColor = (Color)Dictionary["BtnStopPressedDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnStopPressedDisabledBackgroundColor"))
                {
                    this.BtnStopPressedDisabledBackgroundColor = (Color)Dictionary["BtnStopPressedDisabledBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStopReleasedDisabledBorderColor"))
                {
                    this.BtnStopReleasedDisabledBorderColor = (Color)Dictionary["BtnStopReleasedDisabledBorderColor"];
                }

                if (Dictionary.Contains("BtnStopReleasedDisabledBackgroundColor"))
                {
                    this.BtnStopReleasedDisabledBackgroundColor = (Color)Dictionary["BtnStopReleasedDisabledBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStopPressedBorderColor"))
                {
                    this.BtnStopPressedBorderColor = (Color)Dictionary["BtnStopPressedBorderColor"];
                }

                if (Dictionary.Contains("BtnStopPressedBackgroundColor"))
                {
                    this.BtnStopPressedBackgroundColor = (Color)Dictionary["BtnStopPressedBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStopPressedMouseOverBackgroundColor"))
                {
                    this.BtnStopPressedMouseOverBackgroundColor = (Color)Dictionary["BtnStopPressedMouseOverBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStopReleasedBorderColor"))
                {
                    this.BtnStopReleasedBorderColor = (Color)Dictionary["BtnStopReleasedBorderColor"];
                }

                if (Dictionary.Contains("BtnStopReleasedBackgroundColor"))
                {
                    this.BtnStopReleasedBackgroundColor = (Color)Dictionary["BtnStopReleasedBackgroundColor"];
                }

                if (Dictionary.Contains("BtnStopReleasedMouseOverBackgroundColor"))
                {
                    this.BtnStopReleasedMouseOverBackgroundColor = (Color)Dictionary["BtnStopReleasedMouseOverBackgroundColor"];
                }

                // The icon colours for the on and off states are separate from the OnOff button
                // backgrounds and borders above and are read from their own keys.
                if (Dictionary.Contains("BtnOnOffIconOffColor"))
                {
                    this.BtnOnOffIconOffColor = (Color)Dictionary["BtnOnOffIconOffColor"];
                }

                if (Dictionary.Contains("BtnOnOffIconOnColor"))
                {
                    this.BtnOnOffIconOnColor = (Color)Dictionary["BtnOnOffIconOnColor"];
                }
                #endregion
                #region GroupBox Colors
                // The group box body keys map to two differently prefixed properties: the border
                // goes to GroupBoxBorderColor while the background goes to
                // GroupBodyBackgroundColor.
                if (Dictionary.Contains("GrbBodyBorderColor"))
                {
                    this.GroupBoxBorderColor = (Color)Dictionary["GrbBodyBorderColor"];
                }

                if (Dictionary.Contains("GrbBodyBackgroundColor"))
                {
                    this.GroupBodyBackgroundColor = (Color)Dictionary["GrbBodyBackgroundColor"];
                }
                #endregion
                #region Alternate Colors
                // The Alt prefix in the keys becomes Alternate in the property names.
                if (Dictionary.Contains("AltBorderColor"))
                {
                    this.AlternateBorderColor = (Color)Dictionary["AltBorderColor"];
                }

                if (Dictionary.Contains("AltLightBorderColor"))
                {
                    this.AlternateLightBorderColor = (Color)Dictionary["AltLightBorderColor"];
                }
                #endregion
                #region General Background Colors
                // The general background keys match their property names one to one, covering
                // three levels plus disabled variants for the first two only; there is no disabled
                // tertiary entry read here.
                if (Dictionary.Contains("PrimaryBackgroundColor"))
                {
                    this.PrimaryBackgroundColor = (Color)Dictionary["PrimaryBackgroundColor"];
                }

                if (Dictionary.Contains("SecondaryBackgroundColor"))
                {
                    this.SecondaryBackgroundColor = (Color)Dictionary["SecondaryBackgroundColor"];
                }

                if (Dictionary.Contains("TertiaryBackgroundColor"))
                {
                    this.TertiaryBackgroundColor = (Color)Dictionary["TertiaryBackgroundColor"];
                }

                if (Dictionary.Contains("DisabledPrimaryBackgroundColor"))
                {
                    this.DisabledPrimaryBackgroundColor = (Color)Dictionary["DisabledPrimaryBackgroundColor"];
                }

                if (Dictionary.Contains("DisabledSecondaryBackgroundColor"))
                {
                    this.DisabledSecondaryBackgroundColor = (Color)Dictionary["DisabledSecondaryBackgroundColor"];
                }
                #endregion
                #region Warning & Error Colors
                // The warning icon and error colours are read from their own keys and are
                // independent of the LED red entries above.
                if (Dictionary.Contains("WarningIconColor"))
                {
                    this.WarningIconColor = (Color)Dictionary["WarningIconColor"];
                }

                if (Dictionary.Contains("ErrorColor"))
                {
                    this.ErrorColor = (Color)Dictionary["ErrorColor"];
                }
                #endregion
                #region Misc Colors
                // DisabledButtonBackgroundColor is a separate key from BtnBackgroundColor and the
                // Btn-prefixed disabled keys, so each disabled look has its own entry to change.
                if (Dictionary.Contains("DisabledButtonBackgroundColor"))
                {
                    this.DisabledButtonBackgroundColor = (Color)Dictionary["DisabledButtonBackgroundColor"];
                }

                // GlowEffectColor is the general glow entry and is distinct from the three LED
                // glow keys read earlier.
                if (Dictionary.Contains("GlowEffectColor"))
                {
                    this.GlowEffectColor = (Color)Dictionary["GlowEffectColor"];
                }

                if (Dictionary.Contains("HighlightColor"))
                {
                    // This is the last key read per dictionary. Once the loop finishes, each
                    // property holds the value from the last merged dictionary that contains its
                    // key, or its earlier value if none does.
                    this.HighlightColor = (Color)Dictionary["HighlightColor"];
                }
                #endregion
            }
        }
    }
}
