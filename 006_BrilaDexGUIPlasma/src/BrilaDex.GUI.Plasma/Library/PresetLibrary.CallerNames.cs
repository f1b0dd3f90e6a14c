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
        internal bool IFLJBDOMEMEOMEOPBJDNNGDKEJKCDFIODMJI => this.LibraryExists;

        internal void Load() => this.Initialize();

        internal List<Preset> HDICDICEDPDEIHINMCKMGEAEKIOJIFJHCMCL(out bool success) => this.LoadPresets(out success);

        internal List<Preset> GJEDJFHFFHBKMFKCENGGODJACPMPHOOFOLPC(string path) => this.ImportPresets(path);

        internal bool MBBCNEADFHDFKLKJBHDFNDIFDCADNHFNBNBP(Preset preset, bool? rename, string oldName, string newName) => this.SavePreset(preset, rename, oldName, newName);

        internal bool SaveModel(Preset preset, bool? rename, string oldName, string newName) => this.SavePreset(preset, rename, oldName, newName);
    }
}
