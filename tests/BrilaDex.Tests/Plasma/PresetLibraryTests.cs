using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using BrilaDex.GUI.Plasma.Library;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Shared.Enumerations;
using Xunit;

namespace BrilaDex.Tests.Plasma
{
    /// <summary>
    /// The plasma preset library (Library.PresetLibrary) on its XML file: what the library window's jobs (save,
    /// copy, rename, delete, import, export) do to the file, and the files it refuses.
    /// </summary>
    public class PresetLibraryTests : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "PlasmaPresetLibraryTests-" + Guid.NewGuid());

        PresetLibrary NewLibrary(string name = "library.xml")
        {
            var library = new PresetLibrary { FilePath = Path.Combine(_folder, name) };
            library.Initialize();
            return library;
        }

        static Preset NewPreset(string name, double cuttingFeed)
        {
            return new Preset(new PresetMetadata(PresetType.User, name)) { CuttingFeed = cuttingFeed, VoltageDesired = 121, ArcSlowdownPercent = 30 };
        }

        static Preset[] Load(PresetLibrary library)
        {
            bool success;
            var presets = library.LoadPresets(out success);
            Assert.True(success);
            return presets.ToArray();
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        [Fact]
        public void NewLibraryHoldsTheDefaultPresetAndSavedPresetsAreReadBack()
        {
            var library = NewLibrary();
            Assert.Equal(new[] { PresetFactory.DefaultPresetName }, Load(library).Select(p => p.Metadata.Name));

            Assert.True(library.SavePreset(NewPreset("Steel 3 mm", 2500)));

            var read = Load(library).Single(p => p.Metadata.Name == "Steel 3 mm");
            Assert.Equal(2500, read.CuttingFeed);
            Assert.Equal(121, read.VoltageDesired);
            Assert.Equal(30, read.ArcSlowdownPercent);
            Assert.Equal(PresetType.User, read.Metadata.PresetType);
        }

        [Fact]
        public void AnUpdatedPresetReadsBackUnderADecimalCommaCulture()
        {
            var library = NewLibrary();
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var preset = NewPreset("Steel", 2500);
                library.SavePreset(preset);

                preset.VoltageDesired = 121.5;
                preset.Metadata.Thickness = 1.5;
                library.SavePreset(preset);

                var read = Load(library).Single(p => p.Metadata.Name == "Steel");
                Assert.Equal(121.5, read.VoltageDesired);
                Assert.Equal(1.5, read.Metadata.Thickness);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CopyRenameAndDeleteChangeOnlyTheirPreset()
        {
            var library = NewLibrary();
            var original = NewPreset("Steel", 2500);
            library.SavePreset(original);
            var copy = original.DeepClone();
            copy.Metadata.Name = "Steel (1)";
            copy.CuttingFeed = 1800;
            library.SavePreset(copy);

            Assert.True(library.SavePreset(copy, true, "Steel (1)", "Aluminium"));
            Assert.True(library.DeletePreset(original));

            var presets = Load(library);
            Assert.DoesNotContain(presets, p => p.Metadata.Name == "Steel" || p.Metadata.Name == "Steel (1)");
            Assert.Equal(1800, presets.Single(p => p.Metadata.Name == "Aluminium").CuttingFeed);
        }

        [Fact]
        public void ExportedLibraryIsImportedIntoAnother()
        {
            var source = NewLibrary();
            source.SavePreset(NewPreset("Exported", 3100));
            var file = Path.Combine(_folder, "export.xml");
            Assert.True(source.ExportPresets(file));

            var target = NewLibrary("other.xml");
            var imported = target.ImportPresets(file);

            Assert.Equal(3100, imported.Single(p => p.Metadata.Name == "Exported").CuttingFeed);
            Assert.Equal(3100, Load(target).Single(p => p.Metadata.Name == "Exported").CuttingFeed);
        }

        [Fact]
        public void BrokenLibraryFileIsRefusedAndKept()
        {
            Directory.CreateDirectory(_folder);
            var broken = Path.Combine(_folder, "library.xml");
            File.WriteAllText(broken, "<PlasmaPresetLibrary><Presets>");
            var library = NewLibrary();

            bool success;
            Assert.Empty(library.LoadPresets(out success));
            Assert.False(success);
            Assert.Null(NewLibrary("other.xml").ImportPresets(broken));
            // a well-formed file that is no preset library is not imported over the library either
            var settings = Path.Combine(_folder, "settings.xml");
            File.WriteAllText(settings, "<Settings><Axis Name=\"X\" /></Settings>");
            var kept = NewLibrary("kept.xml");
            Assert.Null(kept.ImportPresets(settings));
            Assert.Equal(new[] { PresetFactory.DefaultPresetName }, Load(kept).Select(p => p.Metadata.Name));
            Assert.False(library.SavePreset(NewPreset("Steel", 2500)));
            Assert.Equal("<PlasmaPresetLibrary><Presets>", File.ReadAllText(broken));
        }

        [Fact]
        public void LibraryOfTheOldLayoutIsMovedUnderItsRoot()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, "library.xml"), "<Presets><Preset Name=\"Old\" CuttingFeed=\"900\" /></Presets>");

            var library = NewLibrary();

            Assert.Equal(900, Load(library).Single(p => p.Metadata.Name == "Old").CuttingFeed);
        }

        [Fact]
        public void PresetWithoutNameIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new PresetMetadata(PresetType.User, ""));
            Assert.Throws<ArgumentNullException>(() => new PresetMetadata(PresetType.User, "Steel").Name = null);
        }
    }
}
