namespace BrilaDex.GUI.Plasma.Library
{
    using System.Collections.Generic;
    using BrilaDex.GUI.Plasma.Models;

    /// <summary>
    /// The library's members under the names the PresetViewModel pieces call them.
    /// </summary>
    internal partial class PresetLibrary
    {
        /// <summary>
        /// Whether the library file exists (LoadPresets offers to restore it otherwise).
        /// </summary>

        internal void Load() => this.Initialize();


        internal List<Preset> ImportPresetsFromFile(string path) => this.ImportPresets(path);


        internal bool SaveModel(Preset preset, bool? rename, string oldName, string newName) => this.SavePreset(preset, rename, oldName, newName);
    }
}
