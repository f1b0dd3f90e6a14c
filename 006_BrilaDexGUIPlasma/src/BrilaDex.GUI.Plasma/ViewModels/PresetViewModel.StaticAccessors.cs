/*
 * Wraps single property reads, property writes and library calls in internal static methods of the
 * partial PresetViewModel, so each access to a preset field, client setting, WPF object, dialog or
 * framework service goes through a named method. Every input arrives as an argument. None of the
 * members keeps state or checks its arguments; each one dereferences or invokes what it is given,
 * so a null instance argument ends in a NullReferenceException at that single line. For most
 * plasma preset values the file offers a matched trio: a getter for the PMID identifier, a getter
 * for the preset field and a setter for that field.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;

using Microsoft.Win32;

using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Plasma.ViewModels
{
	public partial class PresetViewModel : ViewModelBase
	{
		/// <summary>
		/// Raises the change notification on the target object rather than on this view model, so
		/// bindings to whichever ObservableObject is passed refresh for the named property.
		/// </summary>
		internal static void RaisePropertyChangedOn(ObservableObject target, string propertyName)
		{
			target.RaisePropertyChanged(propertyName);
		}

		internal static CompositeID GetCuttingFeedId()
		{
			return PMID.PlasmaCuttingFeedID;
		}

		/// <summary>
		/// Reads the flag carried by the identifier itself and adds no logic, so whether conversion
		/// applies is decided entirely by the CompositeID passed in, for example the one returned
		/// by GetCuttingFeedId.
		/// </summary>
		internal static bool IsUnitConversionNecessary(CompositeID id)
		{
			return id.UnitConversionNecessary;
		}

		internal static double GetPresetCuttingFeed(Preset preset)
		{
			return preset.CuttingFeed;
		}

		/// <summary>
		/// With the next two getters this forms the chain controls, then ClientSettings, then
		/// System, then DistanceUnits, giving the system units. GetPresetMetadata and
		/// GetMetadataDistanceUnits give the units stored with a preset, so both sides of a
		/// ConvertValue call can be read here.
		/// </summary>
		internal static ClientConfig GetClientSettings(PmControls controls)
		{
			return controls.ClientSettings;
		}

		internal static SystemSettings GetSystemSettings(ClientConfig config)
		{
			return config.System;
		}

		internal static DistanceUnits GetSystemDistanceUnits(SystemSettings settings)
		{
			return settings.DistanceUnits;
		}

		internal static PresetMetadata GetPresetMetadata(Preset preset)
		{
			return preset.Metadata;
		}

		internal static DistanceUnits GetMetadataDistanceUnits(PresetMetadata metadata)
		{
			return metadata.DistanceUnits;
		}

		/// <summary>
		/// Delegates to the controls object with the arguments in the same order; isFeed is
		/// forwarded unchanged, so any difference between feed and distance handling lives in
		/// ConvertControlValue, not here.
		/// </summary>
		internal static double ConvertValue(PmControls controls, DistanceUnits fromUnits, DistanceUnits toUnits, double value, bool isFeed)
		{
			return controls.ConvertControlValue(fromUnits, toUnits, value, isFeed);
		}

		/// <summary>
		/// Math.Abs returns the magnitude, so a signed difference such as 12.5 - 12.75 = -0.25
		/// becomes 0.25; NaN stays NaN.
		/// </summary>
		internal static double AbsoluteValue(double value)
		{
			return Math.Abs(value);
		}

		/// <summary>
		/// Returns the shared constant unchanged. A threshold like this lets two doubles be
		/// compared by their absolute difference instead of ==, which rounding defeats: 0.1 + 0.2
		/// and 0.3 differ by about 5.5e-17.
		/// </summary>
		internal static double GetDoubleValueDifference()
		{
			return SharedConstants.DoubleValueDifference;
		}

		/// <summary>
		/// The value is stored as given, with no range check, rounding or unit conversion; the same
		/// holds for every preset setter below.
		/// </summary>
		internal static void SetPresetCuttingFeed(Preset preset, double value)
		{
			preset.CuttingFeed = value;
		}

		internal static CompositeID GetProbeStartHeightId()
		{
			return PMID.PlasmaProbeStartHeightId;
		}

		internal static double GetPresetProbeStartHeight(Preset preset)
		{
			return preset.ProbeStartHeight;
		}

		internal static void SetPresetProbeStartHeight(Preset preset, double value)
		{
			preset.ProbeStartHeight = value;
		}

		internal static CompositeID GetProbeFeedId()
		{
			return PMID.PlasmaProbeFeedID;
		}

		internal static double GetPresetProbeFeed(Preset preset)
		{
			return preset.ProbeFeed;
		}

		internal static void SetPresetProbeFeed(Preset preset, double value)
		{
			preset.ProbeFeed = value;
		}

		internal static CompositeID GetPierceHeightId()
		{
			return PMID.PlasmaPierceHeightID;
		}

		internal static double GetPresetPierceHeight(Preset preset)
		{
			return preset.PierceHeight;
		}

		internal static void SetPresetPierceHeight(Preset preset, double value)
		{
			preset.PierceHeight = value;
		}

		internal static CompositeID GetPierceDelayId()
		{
			return PMID.PlasmaPierceDelayID;
		}

		internal static double GetPresetPierceDelay(Preset preset)
		{
			return preset.PierceDelay;
		}

		internal static void SetPresetPierceDelay(Preset preset, double value)
		{
			preset.PierceDelay = value;
		}

		internal static CompositeID GetCuttingHeightId()
		{
			return PMID.PlasmaCuttingHeightID;
		}

		internal static double GetPresetCuttingHeight(Preset preset)
		{
			return preset.CuttingHeight;
		}

		internal static void SetPresetCuttingHeight(Preset preset, double value)
		{
			preset.CuttingHeight = value;
		}

		internal static CompositeID GetDurationArcTransferId()
		{
			return PMID.PlasmaDurationArcTransferID;
		}

		internal static double GetPresetDurationArcTransfer(Preset preset)
		{
			return preset.DurationArcTransfer;
		}

		internal static void SetPresetDurationArcTransfer(Preset preset, double value)
		{
			preset.DurationArcTransfer = value;
		}

		internal static CompositeID GetRapidHeightId()
		{
			return PMID.PlasmaRapidHeightID;
		}

		internal static double GetPresetRapidHeight(Preset preset)
		{
			return preset.RapidHeight;
		}

		internal static void SetPresetRapidHeight(Preset preset, double value)
		{
			preset.RapidHeight = value;
		}

		internal static CompositeID GetProbeRadiusId()
		{
			return PMID.PlasmaProbeRadiusID;
		}

		internal static double GetPresetProbeRadius(Preset preset)
		{
			return preset.ProbeRadius;
		}

		internal static void SetPresetProbeRadius(Preset preset, double value)
		{
			preset.ProbeRadius = value;
		}

		internal static CompositeID GetNozzleHeightId()
		{
			return PMID.PlasmaNozzleHeightID;
		}

		internal static double GetPresetNozzleHeight(Preset preset)
		{
			return preset.NozzleHeight;
		}

		internal static void SetPresetNozzleHeight(Preset preset, double value)
		{
			preset.NozzleHeight = value;
		}

		internal static CompositeID GetVoltageDesiredId()
		{
			return PMID.PlasmaVoltageDesiredID;
		}

		internal static double GetPresetVoltageDesired(Preset preset)
		{
			return preset.VoltageDesired;
		}

		internal static void SetPresetVoltageDesired(Preset preset, double value)
		{
			preset.VoltageDesired = value;
		}

		internal static CompositeID GetVoltageExcessId()
		{
			return PMID.PlasmaVoltageExcessID;
		}

		internal static double GetPresetVoltageExcess(Preset preset)
		{
			return preset.VoltageExcess;
		}

		internal static void SetPresetVoltageExcess(Preset preset, double value)
		{
			preset.VoltageExcess = value;
		}

		internal static CompositeID GetVoltageDividerId()
		{
			return PMID.PlasmaVoltageDividerID;
		}

		internal static double GetPresetVoltageDivider(Preset preset)
		{
			return preset.VoltageDivider;
		}

		internal static void SetPresetVoltageDivider(Preset preset, double value)
		{
			preset.VoltageDivider = value;
		}

		internal static CompositeID GetRegulationDelayId()
		{
			return PMID.PlasmaRegulationDelayID;
		}

		internal static double GetPresetRegulationDelay(Preset preset)
		{
			return preset.RegulationDelay;
		}

		internal static void SetPresetRegulationDelay(Preset preset, double value)
		{
			preset.RegulationDelay = value;
		}

		internal static CompositeID GetSmartBurnHeightId()
		{
			return PMID.PlasmaSmartBurnHeightID;
		}

		internal static double GetPresetSmartBurnHeight(Preset preset)
		{
			return preset.SmartBurnHeight;
		}

		internal static void SetPresetSmartBurnHeight(Preset preset, double value)
		{
			preset.SmartBurnHeight = value;
		}

		internal static CompositeID GetRegulationSpeedId()
		{
			return PMID.PlasmaRegulationSpeedID;
		}

		internal static double GetPresetRegulationSpeed(Preset preset)
		{
			return preset.RegulationSpeed;
		}

		internal static void SetPresetRegulationSpeed(Preset preset, double value)
		{
			preset.RegulationSpeed = value;
		}

		internal static CompositeID GetRegulationSpeedMinId()
		{
			return PMID.PlasmaRegulationSpeedMinID;
		}

		internal static double GetPresetRegulationSpeedMin(Preset preset)
		{
			return preset.RegulationSpeedMin;
		}

		internal static void SetPresetRegulationSpeedMin(Preset preset, double value)
		{
			preset.RegulationSpeedMin = value;
		}

		/// <summary>
		/// The names differ here: PMID.PipeDiameterID is paired with the preset's TubeDiameter
		/// getter and setter that follow.
		/// </summary>
		internal static CompositeID GetPipeDiameterId()
		{
			return PMID.PipeDiameterID;
		}

		internal static double GetPresetTubeDiameter(Preset preset)
		{
			return preset.TubeDiameter;
		}

		internal static void SetPresetTubeDiameter(Preset preset, double value)
		{
			preset.TubeDiameter = value;
		}

		internal static CompositeID GetArcSlowdownRadiusId()
		{
			return PMID.PlasmaArcSlowdownRadiusId;
		}

		internal static double GetPresetArcSlowdownRadius(Preset preset)
		{
			return preset.ArcSlowdownRadius;
		}

		internal static void SetPresetArcSlowdownRadius(Preset preset, double value)
		{
			preset.ArcSlowdownRadius = value;
		}

		internal static CompositeID GetArcSlowdownPercentId()
		{
			return PMID.PlasmaArcSlowdownPercentId;
		}

		internal static double GetPresetArcSlowdownPercent(Preset preset)
		{
			return preset.ArcSlowdownPercent;
		}

		internal static void SetPresetArcSlowdownPercent(Preset preset, double value)
		{
			preset.ArcSlowdownPercent = value;
		}

		/// <summary>
		/// Reads the access-control flag without caching, so each call reflects the current state
		/// of the passed view model.
		/// </summary>
		internal static bool IsClientReadonly(AccessControlViewModel accessControl)
		{
			return accessControl.ClientReadonly;
		}

		/// <summary>
		/// Calls through the static Managers entry point, so it acts on that shared object and not
		/// on any PresetViewModel instance.
		/// </summary>
		internal static void InitializeRuntime()
		{
			Managers.PopulativeMethodsSwitcherViewModel.ActivatePopulativeMethods();
		}

		/// <summary>
		/// LicenseManager.UsageMode reports Designtime when code runs inside a visual designer and
		/// Runtime otherwise, which lets callers tell designer rendering from a live session.
		/// </summary>
		internal static LicenseUsageMode GetLicenseUsageMode()
		{
			return LicenseManager.UsageMode;
		}

		/// <summary>
		/// SimpleIoc.Default is one process-wide container instance, so registrations made through
		/// it are visible to every caller of this method.
		/// </summary>
		internal static SimpleIoc GetDefaultContainer()
		{
			return SimpleIoc.Default;
		}

		/// <summary>
		/// Invokes the provider delegate and returns the locator it produces, typed as object so
		/// the caller casts it; a null delegate throws at the call.
		/// </summary>
		internal static object ResolveService(CommonServiceLocator.ServiceLocatorProvider resolver)
		{
			return resolver();
		}

		internal static ResourceDictionary GetCurrentDictionary(LocalizationManager localizationManager)
		{
			return localizationManager.CurrentDictionary;
		}

		internal static void SetChildWindowOpened(ClientVisualState visualState, bool opened)
		{
			visualState.ChildWindowOpened = opened;
		}

		internal static object GetEventSource(RoutedEventArgs args)
		{
			return args.Source;
		}

		/// <summary>
		/// Reads the effective value, which may come from a local value, style, binding or
		/// inheritance; the result is boxed, and the call must run on the thread that owns the
		/// target.
		/// </summary>
		internal static object GetDependencyValue(DependencyObject target, DependencyProperty property)
		{
			return target.GetValue(property);
		}

		/// <summary>
		/// Returns true only if focus actually moved to the element; a collapsed, disabled or
		/// non-focusable element yields false.
		/// </summary>
		internal static bool FocusElement(UIElement element)
		{
			return element.Focus();
		}

		internal static void LogMessage(string message, PMExceptionHandler.Level level, string source)
		{
			PMExceptionHandler.LogMessage(message, level, source);
		}

		/// <summary>
		/// Uses the != operator, so unless Preset overloads it this compares references: two
		/// separate instances with equal field values count as different.
		/// </summary>
		internal static bool ArePresetsDifferent(Preset first, Preset second)
		{
			return first != second;
		}

		/// <summary>
		/// Returns whatever LicenseStatus.GetInstance supplies; this method neither caches nor
		/// creates the object.
		/// </summary>
		internal static FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB.LicenseStatus GetLicenseManager()
		{
			return FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB.LicenseStatus.GetInstance();
		}

		/// <summary>
		/// Forwards to IsFullVersion on the given object, so the answer depends only on that
		/// object's state at the time of the call.
		/// </summary>
		internal static bool IsLicensed(FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB.LicenseStatus manager)
		{
			return manager.IsFullVersion();
		}

		internal static object GetModules(ClientConfig config)
		{
			return config.Modules;
		}

		internal static ModuleType GetLoadedModule(ClientVisualState visualState)
		{
			return visualState.LoadedModule;
		}

		internal static string GetMetadataName(PresetMetadata metadata)
		{
			return metadata.Name;
		}

		internal static void SetLastUsedProcess(ModuleEntity module, string process)
		{
			module.LastUsedProcess = process;
		}

		internal static object GetClientSettingsLocalCopy(ConfigurationDataViewModel configurationData)
		{
			return configurationData.ClientSettingsLocalCopy;
		}

		internal static string ConcatStrings(string first, string second)
		{
			return string.Concat(first, second);
		}

		/// <summary>
		/// The ResourceDictionary indexer returns null rather than throwing when the key is
		/// missing, so an absent resource surfaces as a null result.
		/// </summary>
		internal static object GetResource(ResourceDictionary dictionary, object key)
		{
			return dictionary[key];
		}

		internal static void ShowServerWarning(MainWindowViewModel mainWindow, string message)
		{
			mainWindow.ShowServerWarning(message);
		}

		internal static LicenseType GetLicenseType(FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB.LicenseStatus manager)
		{
			return manager.GetLicenseType();
		}

		/// <summary>
		/// string.Format substitutes arg0 and arg1 into {0} and {1}, e.g. "{0} of {1}" with 3 and 5
		/// gives "3 of 5"; a placeholder such as {2} throws FormatException.
		/// </summary>
		internal static string FormatString(string format, object arg0, object arg1)
		{
			return string.Format(format, arg0, arg1);
		}

		/// <summary>
		/// Window.Close raises Closing first, and a handler there can cancel the close, so the
		/// window may still be open after this returns.
		/// </summary>
		internal static void CloseWindow(Window window)
		{
			window.Close();
		}

		internal static string GetMach3DirectoryPath()
		{
			return UtilityMethods.GetMach3DirectiryPath();
		}

		/// <summary>
		/// Returns the path the platform reports for the given special folder; nothing is created
		/// if the folder is missing.
		/// </summary>
		internal static string GetFolderPath(Environment.SpecialFolder folder)
		{
			return Environment.GetFolderPath(folder);
		}

		/// <summary>
		/// True for null, "" and strings of only whitespace such as "  \t", so one check covers
		/// unset and blank paths.
		/// </summary>
		internal static bool IsNullOrWhiteSpace(string value)
		{
			return string.IsNullOrWhiteSpace(value);
		}

		/// <summary>
		/// Directory.Exists returns false instead of throwing for a null, malformed or inaccessible
		/// path, and also false for a path that names a file.
		/// </summary>
		internal static bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		/// <summary>
		/// Single-argument overload, so only {0} may appear in the format: "{0}.txt" with "a" gives
		/// "a.txt".
		/// </summary>
		internal static string FormatString(string format, object arg0)
		{
			return string.Format(format, arg0);
		}

		internal static void SetDefaultExtension(FileDialog dialog, string extension)
		{
			dialog.DefaultExt = extension;
		}

		internal static void SetFilter(FileDialog dialog, string filter)
		{
			dialog.Filter = filter;
		}

		internal static void SetInitialDirectory(FileDialog dialog, string directory)
		{
			dialog.InitialDirectory = directory;
		}

		/// <summary>
		/// Pre-fills the dialog's file name before it is shown; GetFileName below reads the
		/// property back, which after a confirmed dialog holds the chosen full path.
		/// </summary>
		internal static void SetFileName(FileDialog dialog, string fileName)
		{
			dialog.FileName = fileName;
		}

		internal static string GetFileName(FileDialog dialog)
		{
			return dialog.FileName;
		}

		/// <summary>
		/// string's != compares contents ordinally and case-sensitively, so "A" and "a" differ, and
		/// null differs from "" but equals null.
		/// </summary>
		internal static bool AreStringsDifferent(string first, string second)
		{
			return first != second;
		}

		/// <summary>
		/// Hands the action and its state object to UtilityMethods.StartNewTask; any threading and
		/// exception handling come from that helper.
		/// </summary>
		internal static void StartNewTask(Action action, object state)
		{
			UtilityMethods.StartNewTask(action, state);
		}

		/// <summary>
		/// Returns SavePreset's result directly, so a false outcome reaches the caller unchanged,
		/// with no logging or retry here.
		/// </summary>
		internal static bool StorePreset(Library.PresetLibrary writer, Preset preset)
		{
			return writer.SavePreset(preset);
		}

		internal static int GetPresetCount(ObservableSortedList<Preset> presets)
		{
			return presets.Count;
		}

		/// <summary>
		/// DateTime.Now is local time with Kind set to Local, so values shift with the machine's
		/// time zone and daylight saving.
		/// </summary>
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// string.Concat treats a null argument as an empty string, so ("a", null, "b") gives "ab";
		/// the two-argument overload above behaves the same way.
		/// </summary>
		internal static string ConcatStrings(string first, string second, string third)
		{
			return string.Concat(first, second, third);
		}

		internal static void SetMetadataDistanceUnits(PresetMetadata metadata, DistanceUnits value)
		{
			metadata.DistanceUnits = value;
		}

		internal static void SetMetadataName(PresetMetadata metadata, string name)
		{
			metadata.Name = name;
		}

		/// <summary>
		/// The DeepClone result is returned as object, so callers must cast it back to the expected
		/// type.
		/// </summary>
		internal static object ClonePreset(Preset preset)
		{
			return preset.DeepClone();
		}
	}
}
