/*
 * Pushes an edited color into the application's merged resource dictionaries, along with the
 * brushes that must follow it, and sets up the view model's commands. PreFillColorsList builds a
 * map, once, from each base color key to the resource keys that depend on it.
 * SynchronizeResourceDictionaries reads that map, so the map has to be built before any
 * synchronization. For a given color, every color dictionary that holds its key gets the new
 * value, and each dependent key listed in the map is overwritten with a solid brush of that color.
 * InitCommandObjects binds the window and file commands to their handlers.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Builds the dependency map only on the first call. Any later call keeps the existing map,
        /// so entries are never rebuilt or merged.
        /// </summary>
        private void PreFillColorsList()
        {
            if (_mandatoryColorNames != null)
            {
                return;
            }

            // Each key is a base color and its array lists the resource keys repainted with that
            // color. Some keys are also dependents of another entry: SelectedBrush and
            // NormalBorderBrush follow PrimaryColor. The sync goes only one level deep, though.
            // Changing PrimaryColor sets SelectedBrush but does not go on to update
            // ControlSplitterGripBrush.
            _mandatoryColorNames = new Dictionary<string, string[]>
            {
                {
                    "PrimaryColor",
                    new[]
                        {
                            "NormalBrush",
                            "HoverBrush",
                            "SelectedBrush",
                            "NormalBorderBrush",
                        }
                },
                {
                    "PrimaryHueLightBrush",
                    new[]
                        {
                            "YKeysSignal1Stroke",
                            "YKeysSignal2Stroke",
                            "YKeysSignal3Stroke",
                            "YKeysSignal4Stroke",
                            "YKeysSignal5Stroke",
                            "YKeysSignal6Stroke",
                            "YKeysSignal7Stroke",
                            "YKeysSignal8Stroke",
                            "YKeysSignal9Stroke",
                            "YKeysSignal10Stroke",
                            "YKeysSignal11Stroke",
                            "YKeysSignal12Stroke",
                            "YKeysSignal13Stroke",
                            "YKeysSignal14Stroke",
                            "YKeysSignal15Stroke",
                            "YKeysSignal16Stroke",
                            "YKeysSignal17Stroke",
                            "YKeysSignal18Stroke",
                            "YKeysSignal19Stroke",
                        }
                },
                {
                    "PrimaryHueDarkBrush",
                    new[]
                        {
                            "PressedBrush",
                        }
                },
                {
                    "SecondaryColor",
                    new[]
                        {
                            "InvertedBrush",
                            "InvertedPressedBrush",
                            "SelectedAccentBrush",
                            "ICButtonBackground",
                            "HighlightBrush",
                            "ControlSplitterBackground",
                            "TracksListHeaderBackgroundBrush",
                            "PlotMarginSliderThumbBrush",
                            "WindowButtonTitleBackground",
                            "WindowButtonTitleHoverBackground",
                            "ResultsCurveMouseOverBackgroundBrush",
                            "ICCoarseVerticalListBackgroundBrush",
                            "ICCoarseVerticalListBorderBrush",
                            "ICCoarseVerticalListSelectedBackgroundBrush",
                            "ICCoarseVerticalListSelectedBorderBrush",
                            "ICCoarseVerticalListMouseOverBackgroundBrush",
                            "ICCoarseVerticalListMouseOverBorderBrush",
                            "ICCoarseVerticalListMouseOverSelectedBackgroundBrush",
                            "ICCoarseVerticalListMouseOverSelectedBorderBrush",
                        }
                },
                {
                    "SecondaryAccentColor",
                    new[]
                        {
                            "InvertedNormalBrush",
                        }
                },
                {
                    "SecondaryHueLightBrush",
                    new[]
                        {
                            "HighlightForegroundBrush",
                        }
                },
                {
                    "SecondaryHueDarkBrush",
                    new[]
                        {
                            "InvertedHoverBrush",
                            "SelectionBrush",
                        }
                },
                {
                    "ValidationColor",
                    new[]
                        {
                            "ErrorBrush",
                        }
                },
                {
                    "SelectedBrush",
                    new[]
                        {
                            "ControlSplitterGripBrush",
                        }
                },
                {
                    "BackgroundBrush",
                    new[]
                        {
                            "ICLoadCurveButtonBackgroundBrushDark",
                        }
                },
                {
                    "ButtonFocusBrush",
                    new []
                        {
                            "TracksListBoxBorderFocusedBrush",
                        }
                },
                {
                    "DividerColor",
                    new[]
                        {
                            "PlotMarginStrokeBrush"
                        }
                },
                {
                    "PrimaryColor2",
                    new []
                        {
                            "AssemblyIndicatorColor"
                        }
                },
                {
                    "BackgroundBrushS",
                    new []
                        {
                            "TrackPanelHeaderStrokeBrush",
                        }
                },
                {
                    "NormalBorderBrush",
                    new []
                        {
                            "TracksListBoxBorderBrush",
                            "WindowButtonBorderBrush",
                            "ICItemIconBorderBrush",
                            "ICItemIconCaptionForegroundBrush",
                        }
                },
            };
        }

        /// <summary>
        /// Creates the relay commands the view binds to. None is given a CanExecute predicate, so
        /// each one is always enabled.
        /// </summary>
        private void InitCommandObjects()
        {
            WindowClosingCommand = new RelayCommand(WindowClosing_Executed);
            // The generic form passes the Loaded event's RoutedEventArgs through to the handler.
            WindowLoadedCommand = new RelayCommand<RoutedEventArgs>(WindowIsLoaded_Executed);

            SaveColorsToFileCommand = new RelayCommand(SaveColorsToFileCommand_Executed);
            LoadColorsFromFileCommand = new RelayCommand(LoadFromFileCommand_Executed);
        }

        /// <summary>
        /// Writes the value that GetColorByName returns for colorName into each color dictionary
        /// that defines it, then repaints that color's dependents.
        /// </summary>
        private void SynchronizeResourceDictionaries(string colorName)
        {
            foreach (var resDict in Application.Current.Resources.MergedDictionaries)
            {
                // Only dictionaries accepted by IsColorDictionary are changed. Others are skipped
                // even if they define the same key.
                if (!IsColorDictionary(resDict))
                {
                    continue;
                }

                // A dictionary without this key is skipped entirely, so its dependents are not
                // repainted from this dictionary's pass either.
                if (!resDict.Contains(colorName))
                {
                    continue;
                }

                // Keeps the stored type. A Brush entry is replaced by a new SolidColorBrush and
                // any other entry by the bare Color, so consumers that expect either type keep
                // getting it.
                resDict[colorName] = resDict[colorName] is Brush ? (object)new SolidColorBrush(GetColorByName(colorName)) : GetColorByName(colorName);

                // The map is dereferenced here, so PreFillColorsList must have run first. A color
                // with no dependents stops after its own entry is updated.
                if (!_mandatoryColorNames.ContainsKey(colorName))
                {
                    continue;
                }

                // Dependents are searched across all merged dictionaries, not only resDict, and
                // this search runs once for every dictionary that holds colorName. For example, if
                // two dictionaries hold PrimaryColor, then HoverBrush is written twice with the
                // same color.
                foreach (var mandatoryColorName in _mandatoryColorNames[colorName])
                {
                    foreach (var mandatoryResDict in Application.Current.Resources.MergedDictionaries)
                    {
                        if (!IsColorDictionary(mandatoryResDict))
                        {
                            continue;
                        }

                        // A dependent key that no color dictionary defines is silently skipped, so
                        // the map may list keys that a given theme leaves out.
                        if (!mandatoryResDict.Contains(mandatoryColorName))
                        {
                            continue;
                        }

                        // Dependents always get a fresh SolidColorBrush of the base color, even if
                        // the entry held a bare Color before.
                        mandatoryResDict[mandatoryColorName] = new SolidColorBrush(GetColorByName(colorName));
                    }
                }
            }
        }
    }
}
