using BrilaDex.GUI.Oxyfuel.Models;

namespace BrilaDex.GUI.Oxyfuel.Library
{
	/// <summary>
	/// The library under the names the preset view model calls it by.
	/// </summary>
	internal partial class OxyPresetLibrary
	{
		/// <summary>
		/// Whether the library file is there and reads.
		/// </summary>
		internal bool IsInitialized
		{
			get { return LibraryFileExists(); }
		}

		/// <summary>
		/// Creates the library file, or checks the one there.
		/// </summary>
		internal void LoadPresetFiles()
		{
			InitializeLibrary();
		}

		internal bool WritePreset(OxyPreset preset, bool? updatePresetName, string oldName, string newName)
		{
			return SavePreset(preset, updatePresetName, oldName, newName);
		}

		internal bool RenamePreset(OxyPreset preset, bool updatePresetName, string oldName, string newName)
		{
			return SavePreset(preset, updatePresetName, oldName, newName);
		}

		internal System.Collections.Generic.List<OxyPreset> ImportPresetsFromFile(string fileName)
		{
			return ImportLibrary(fileName);
		}
	}
}
