/*
 * Writes a text report of the registered controls to ControlsList.txt on the user's desktop. The
 * constructor takes the shared PmControls from the SimpleIoc default container. WriteToFile builds
 * three sections in order: joint controls, IO devices and tasks. Each section is a header between
 * blank lines, followed by one numbered row per control. All lines are then written in a single
 * call.
 */
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using System;
using System.Collections.Generic;
using System.IO;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// Class ControlsListWriter.
    /// </summary>
    public class ControlsListWriter
    {
        /// <summary>
        /// The controls
        /// </summary>
        private PmControls controls;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlsListWriter"/> class.
        /// </summary>
        public ControlsListWriter()
        {
            // PmControls must already be registered in SimpleIoc.Default, since it is resolved
            // here and kept for every WriteToFile call.
            this.controls = SimpleIoc.Default.GetInstance<PmControls>();
        }

        /// <summary>
        /// Writes to file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteToFile()
        {
            // Lines are collected in memory so the file is written once at the end.
            List<string> textToFile = new List<string>();
            List<IControl> controlList;

            textToFile.Add(string.Empty);
            textToFile.Add("------------ List of JointControls: ------------");
            textToFile.Add(string.Empty);

            // An empty list leaves the section with only its header and blank lines.
            controlList = this.controls.GetControlsListByType(PMControlType.JointControls);

            for (int i = 0; i < controlList.Count; i++)
            {
                // Numbering is 1-based from the loop position, and the composite ID is printed as
                // eight uppercase hex digits. For example, the first control with ID 255 gives
                // "1." and "compositeId: 0x000000FF-", followed by its string value.
                textToFile.Add(string.Format("{0}. index number: {1} with name \"{2}\" - compositeId: 0x{3:X8}-{4}", (object)(i + 1), this.controls.GetIndexNumber(controlList[i].ControlName), controlList[i].ControlName, this.controls.GetCompositeId(controlList[i].ControlName).ID, controlList[i].ControlStrValue));
            }

            textToFile.Add(string.Empty);
            textToFile.Add("------------ List of IO-Devices: ------------");
            textToFile.Add(string.Empty);

            controlList = this.controls.GetControlsListByType(PMControlType.IODevice);

            for (int i = 0; i < controlList.Count; i++)
            {
                textToFile.Add(string.Format("{0}. index number: {1} with name \"{2}\" - compositeId: 0x{3:X8}-{4}", (object)(i + 1), this.controls.GetIndexNumber(controlList[i].ControlName), controlList[i].ControlName, this.controls.GetCompositeId(controlList[i].ControlName).ID, controlList[i].ControlStrValue));
            }

            textToFile.Add(string.Empty);
            textToFile.Add("------------ List of Tasks: ------------");
            textToFile.Add(string.Empty);

            controlList = this.controls.GetControlsListByType(PMControlType.Task);

            for (int i = 0; i < controlList.Count; i++)
            {
                textToFile.Add(string.Format("{0}. index number: {1} with name \"{2}\" - compositeId: 0x{3:X8}-{4}", (object)(i + 1), this.controls.GetIndexNumber(controlList[i].ControlName), controlList[i].ControlName, this.controls.GetCompositeId(controlList[i].ControlName).ID, controlList[i].ControlStrValue));
            }

            string desktopFilepath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\ControlsList.txt";
            // WriteAllLines creates the file or overwrites an existing one, so each run replaces
            // the previous report.
            File.WriteAllLines(desktopFilepath, textToFile);
        }
    }
}
