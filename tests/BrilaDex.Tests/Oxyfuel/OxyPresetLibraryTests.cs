using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Oxyfuel.Library;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Enumerations;
using Xunit;

namespace BrilaDex.Tests.Oxyfuel
{
    /// <summary>
    /// The oxyfuel preset library file as the preset view model uses it: NewP/AddPreset save, InitializeViewModel reads
    /// back, ApplyButton_Click renames, DeleteSelP deletes, OpenFile imports and SaveFile exports.
    /// </summary>
    public class OxyPresetLibraryTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "OxyPresetLibraryTests-" + Guid.NewGuid().ToString("N"));
        readonly OxyPresetLibrary _library;

        public OxyPresetLibraryTests()
        {
            _library = new OxyPresetLibrary { LibraryFilePath = Path.Combine(_dir, "presets.xml") };
            _library.InitializeLibrary();
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        static OxyPreset Preset(PresetType type, string name, double cuttingFeed)
        {
            return new OxyPreset(new OxyPresetMetadata(type, name)) { CuttingFeed = cuttingFeed, PipeDiameter = 60.3, CutOffDelay = 1.5 };
        }

        OxyPreset[] ReadBack()
        {
            bool readSucceeded;
            var presets = _library.ReadDefinedPresets(out readSucceeded).ToArray();
            Assert.True(readSucceeded);
            return presets;
        }

        [Fact]
        public void SavedPresetsOfEachTypeAreReadBackInTheirOwnFile()
        {
            // the library window creates Oxyfuel presets (NewP), the main window's "save as new" Custom ones (AddPreset)
            _library.SavePreset(Preset(PresetType.Oxyfuel, "S235 10", 420));
            _library.SavePreset(Preset(PresetType.Custom, "S235 20", 310));

            var presets = ReadBack();
            Assert.Equal(new[] { "S235 10", "S235 20" }, presets.Select(p => p.Metadata.Name));
            Assert.Equal(new[] { 420.0, 310.0 }, presets.Select(p => p.CuttingFeed));
            Assert.All(presets, p => Assert.Equal(60.3, p.PipeDiameter));
            Assert.All(presets, p => Assert.Equal(1.5, p.CutOffDelay));
            Assert.Equal(PresetType.Custom, presets[1].Metadata.PresetType);
            // not the plasma module's library
            Assert.NotEqual(new OxyPresetLibrary().LibraryFilePath, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                PMConstants.ProfileDirectory, PMConstants.ClientPlasmaPresetLibFileName));
        }

        [Fact]
        public void SavingAgainUpdatesThePresetInPlace()
        {
            var preset = Preset(PresetType.Oxyfuel, "S235 10", 420);
            _library.SavePreset(preset);

            preset.CuttingFeed = 450;
            _library.SavePreset(preset);

            Assert.Equal(450, ReadBack().Single().CuttingFeed);
        }

        [Fact]
        public void AnUpdatedPresetReadsBackUnderADecimalCommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var preset = Preset(PresetType.Oxyfuel, "S235 10", 420);
                _library.SavePreset(preset);

                preset.CuttingHeight = 3.5;
                preset.Metadata.Thickness = 12.5;
                _library.SavePreset(preset);

                var read = ReadBack().Single();
                Assert.Equal(3.5, read.CuttingHeight);
                Assert.Equal(1.5, read.CutOffDelay);
                Assert.Equal(12.5, read.Metadata.Thickness);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ALibraryOfTheOldLayoutKeepsItsPresets()
        {
            File.WriteAllText(_library.LibraryFilePath, "<PresetLibrary><Presets><Preset Name=\"Old\" PresetType=\"Oxyfuel\" CuttingFeed=\"900\" /></Presets></PresetLibrary>");

            _library.InitializeLibrary();

            Assert.Equal(900, ReadBack().Single(p => p.Metadata.Name == "Old").CuttingFeed);
        }

        [Fact]
        public void RenameKeepsTheValuesAndRefusesAnEmptyName()
        {
            var preset = Preset(PresetType.Oxyfuel, "S235 10", 420);
            _library.SavePreset(preset);

            _library.RenamePreset(preset, true, "S235 10", "S355 10");
            Assert.Equal("S355 10", ReadBack().Single().Metadata.Name);
            Assert.Equal(420, ReadBack().Single().CuttingFeed);

            _library.RenamePreset(preset, true, "S355 10", " ");
            Assert.Equal("S355 10", ReadBack().Single().Metadata.Name);
            Assert.Throws<ArgumentException>(() => new OxyPresetMetadata(PresetType.Oxyfuel, string.Empty));
        }

        [Fact]
        public void DeleteRemovesOnlyThatPreset()
        {
            var first = Preset(PresetType.Oxyfuel, "S235 10", 420);
            _library.SavePreset(first);
            _library.SavePreset(Preset(PresetType.Oxyfuel, "S235 20", 310));

            Assert.True(_library.DeletePreset(first));

            Assert.Equal("S235 20", ReadBack().Single().Metadata.Name);
        }

        [Fact]
        public void AnExportedLibraryIsImportedBack()
        {
            _library.SavePreset(Preset(PresetType.Oxyfuel, "S235 10", 420));
            _library.SavePreset(Preset(PresetType.Oxyfuel, "S235 20", 310));
            string exported = Path.Combine(_dir, "exported.xml");
            Assert.True(_library.ExportLibrary(exported));
            _library.DeletePreset(ReadBack()[0]);
            _library.DeletePreset(ReadBack()[0]);
            Assert.Empty(ReadBack());

            var imported = _library.ImportLibrary(exported);

            Assert.Equal(new[] { 420.0, 310.0 }, imported.Select(p => p.CuttingFeed));
            Assert.Equal(new[] { "S235 10", "S235 20" }, ReadBack().Select(p => p.Metadata.Name));
        }

        [Fact]
        public void ABrokenLibraryFileIsRefused()
        {
            _library.SavePreset(Preset(PresetType.Oxyfuel, "S235 10", 420));
            string broken = Path.Combine(_dir, "broken.xml");
            File.WriteAllText(broken, "<PlasmaPresetLibrary><Presets><Preset Name=");

            // the import leaves the library as it was
            Assert.Null(_library.ImportLibrary(broken));
            Assert.Equal("S235 10", ReadBack().Single().Metadata.Name);
            // so does an import of a well-formed file that is no preset library
            string other = Path.Combine(_dir, "other.xml");
            File.WriteAllText(other, "<Settings><Axis Name=\"X\" /></Settings>");
            Assert.Null(_library.ImportLibrary(other));
            Assert.Equal("S235 10", ReadBack().Single().Metadata.Name);

            // a broken library file reads as failed, without presets
            File.Copy(broken, _library.LibraryFilePath, true);
            bool readSucceeded;
            Assert.Empty(_library.ReadDefinedPresets(out readSucceeded));
            Assert.False(readSucceeded);
        }
    }
}
