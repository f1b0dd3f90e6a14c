/*
 * Fills the configuration view model's bindable collections and selections from local copies of
 * the server and client settings. InitializeAxesAndPins gives unnamed motors and axes display
 * names, parses the server's semicolon-separated pin list into HardwarePins, builds the axis
 * choice list in Macros, restores the axis selection and reads file and visual options.
 * InitializeUserMacros and InitializeJogSteps reload their lists from client settings and select
 * the first entry when there is one. InitializeSubscriptions registers with the controls-updated
 * publisher, then registers messages and loads control settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        private void InitializeAxesAndPins()
        {
            foreach (var motor in ServerSettingsLocalCopy.Device.Motors)
            {
                if (string.IsNullOrEmpty(motor.MotorName))
                {
                    // An unnamed motor gets a name built from the MotorNameFormat resource and its
                    // MotorID.
                    motor.MotorName = string.Format(stringResources["MotorNameFormat"] as string, motor.MotorID);
                }
            }

            var defaultAxisNames = stringResources["DefaultAxisNames"] as string;
            string[] axisNames = new string[0];
            if (!string.IsNullOrEmpty(defaultAxisNames))
            {
                // Empty entries are dropped, so "X;;Y" yields two names.
                axisNames = defaultAxisNames.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);
            }

            // Without default names, unnamed axes are named from AxisNameFormat and their ID;
            // otherwise names are assigned by position below.
            if (axisNames.Length == 0)
            {
                foreach (var config in ServerSettingsLocalCopy.Device.Axes)
                {
                    if (string.IsNullOrEmpty(config.AxisName))
                    {
                        config.AxisName = string.Format(stringResources["AxisNameFormat"] as string, config.ID);
                    }
                }
            }
            else
            {
                for (int i = 0; i < ServerSettingsLocalCopy.Device.Axes.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ServerSettingsLocalCopy.Device.Axes[i].AxisName))
                    {
                        continue;
                    }

                    // Axis i takes the i-th default name, and only when its own name is empty.
                    ServerSettingsLocalCopy.Device.Axes[i].AxisName = axisNames[i];
                }
            }

            var tempPins = ServerSettingsLocalCopy.Server.DevicePins;
            if (tempPins.Length > 0)
            {
                string[] hardwarePins = new string[PMConstants.MaxPinCount];
                if (tempPins != string.Empty)
                {
                    hardwarePins = tempPins.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                }

                HardwarePins.Clear();
                // The ID -1 "no pin selected" entry is added right after Clear, so it always heads
                // the list.
                HardwarePins.Add(new HardwarePin(-1, true, true, stringResources["NoPinSelected"] as string));
                // Pins are read in groups of three: ID, description, direction. For "3;Spindle;in"
                // the pin gets ID 3, description Spindle, IsInput true and IsOutput false; a
                // direction containing both "in" and "out" sets both flags, and a non-numeric ID
                // leaves 0.
                for (int j = 0; j < hardwarePins.Length; j += 3)
                {
                    var currentPin = new HardwarePin();
                    var id = 0;
                    int.TryParse(hardwarePins[j], out id);
                    currentPin.ID = id;
                    var name1 = hardwarePins[j + 1];
                    currentPin.Description = name1;
                    var direction = hardwarePins[j + 2];
                    currentPin.IsInput = direction.Contains("in");
                    currentPin.IsOutput = direction.Contains("out");
                    HardwarePins.Add(currentPin);
                }
            }

            // Macros starts with an ID -1 "no axis selected" entry, followed by the axes.
            Macros = new ObservableCollection<AxisName> { new AxisName(-1, stringResources["NoAxisSelected"] as string) };
            foreach (var config in ServerSettingsLocalCopy.Device.Axes)
            {
                // On a four-axis module the loop stops at the first axis whose ID reaches
                // FourAxisModuleCount, so no later axis is added.
                if (!isFourAxisModule || config.ID < PMConstants.FourAxisModuleCount)
                {
                    var item = new AxisName(config.ID, config.AxisName);
                    if (!Macros.Contains(item))
                        Macros.Add(item);
                }
                else
                {
                    break;
                }
            }

            // AxesInfo is rebuilt before the previous selection is looked up in it.
            UpdateAxesInfo();

            // With no earlier selection, or when that axis ID is gone, the first axis is selected;
            // otherwise SelectedIndex is set to the remembered axis ID.
            if (AxesInfo.Any())
            {
                if (lastSelectedAxis == null)
                {
                    SelectedAxis = AxesInfo.First();
                }
                else
                {
                    var axisInfo = AxesInfo.FirstOrDefault(a => a.Axis.ID == lastSelectedAxis.Axis.ID);
                    if (axisInfo == null)
                    {
                        SelectedAxis = AxesInfo.First();
                    }
                    else
                    {
                        SelectedIndex = axisInfo.Axis.ID;
                    }
                }
            }

            RefreshAxisSettings();
            // The server's G-code init string is parsed with the current parser settings into the
            // init commands.
            SetGCodeInitCommands(gCodeFileParser.ParseGCodeInitString(ServerSettingsLocalCopy.Server.GCodeInitString, gCodeParserSettings));

            gCodeExtensions = ClientSettingsLocalCopy.File.GCodeExtensions;
            editorPath = ClientSettingsLocalCopy.File.EditorPath;
            ShowProFeatures = ClientSettingsLocalCopy.Visual.ShowProFeatures;
        }

        private void InitializeUserMacros()
        {
            // The view source and its OnFilterUserMacroList filter are created once; later calls
            // reuse them.
            if (UserMacroListViewSource == null)
            {
                var viewSource = new CollectionViewSource();
                viewSource.Source = UserMacroList;
                UserMacroListViewSource = viewSource;

                UserMacroListViewSource.View.Filter = OnFilterUserMacroList;

                UserMacroListViewSource.View.Refresh();
            }

            UserMacroList.Clear();

            // SelectedUserMacro changes only when settings hold macros; with none it keeps its
            // previous value.
            if (ClientSettingsLocalCopy.Macros.UserMacros.Count > 0)
            {
                UserMacroList.AddRange(ClientSettingsLocalCopy.Macros.UserMacros);

                SelectedUserMacro = UserMacroList[0];
            }
        }

        private void InitializeJogSteps()
        {
            foreach (var jogStep in JogStepValues)
            {
                // Continuous steps still in the list get the localized JogContinuous label before
                // the list is replaced.
                if (jogStep.IsContinuous)
                {
                    jogStep.FormattedValue = stringResources["JogContinuous"] as string;
                }
            }

            // The selection is cleared before the list is emptied, and stays null when settings
            // hold no jog steps.
            SelectedJogIncrementValue = null;

            JogStepValues.Clear();

            if (!ClientSettingsLocalCopy.System.JogSteps.IsEmpty())
            {
                JogStepValues.AddRange(ClientSettingsLocalCopy.System.JogSteps);

                SelectedJogIncrementValue = JogStepValues.First();
            }
        }

        private void InitializeSubscriptions()
        {
            controlsUpdatedPublisher.Subscribe(this);
            RegisterMessages();
            LoadControlSettings();
        }

        private void RefreshUserMacroList()
        {
            // Refreshing the view reruns the filter over UserMacroList.
            UserMacroListViewSource.View.Refresh();
        }
    }
}
