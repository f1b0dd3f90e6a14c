/*
 * Gathers thin static wrappers, each forwarding a single property read, property write or library
 * call and passing its result back unchanged, with MethodImplOptions.NoInlining on each so the JIT
 * keeps every wrapper as a separate call. The first group gives ten preset settings an identifier
 * getter, a value getter and a value setter each. The rest wrap the service locator, localization,
 * visual state, file dialogs, the file system, strings, window placement, data binding and
 * auto-complete boxes. None adds checks of its own: a null argument fails exactly as the wrapped
 * member would, and setters still pass through the target type's change check and notification.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Xml.Serialization;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using System.Windows.Resources;

using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.Models;
using MessageBoxButton = System.Windows.MessageBoxButton;
using Clipboard = System.Windows.Clipboard;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Win32;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.External;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.Core;
using WindowInfo = BrilaDex.GUI.Shared.Helpers.WINDOWINFO;
using UtilityMethods = BrilaDex.GUI.Helpers.UtilityMethods;
using ExtensionMethods = BrilaDex.GUI.Shared.Helpers.ExtensionMethods;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel: ViewModelBase
    {
        /// <summary>
        /// Each identifier getter returns its PMID entry typed as object, so callers must cast it
        /// back before reading members such as UnitConversionNecessary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRapidHeightId()
        {
            return PMID.OxyRapidHeightID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRapidHeight(OxyPreset preset)
        {
            return preset.RapidHeight;
        }

        /// <summary>
        /// Writes raw preset units with no display conversion; the OxyPreset setter still ignores
        /// values within SharedConstants.DoubleValueDifference and raises PropertyChanged
        /// otherwise, and every setter in this group behaves the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRapidHeight(OxyPreset preset, double value)
        {
            preset.RapidHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProbeRadiusId()
        {
            return PMID.OxyProbeRadiusID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetProbeRadius(OxyPreset preset)
        {
            return preset.ProbeRadius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProbeRadius(OxyPreset preset, double value)
        {
            preset.ProbeRadius = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNozzleHeightId()
        {
            return PMID.OxyNozzleHeightID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetNozzleHeight(OxyPreset preset)
        {
            return preset.NozzleHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNozzleHeight(OxyPreset preset, double value)
        {
            preset.NozzleHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegDelayId()
        {
            return PMID.OxyRegDelayID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRegDelay(OxyPreset preset)
        {
            return preset.RegDelay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegDelay(OxyPreset preset, double value)
        {
            preset.RegDelay = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegSpeedId()
        {
            return PMID.OxyRegSpeedID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRegSpeed(OxyPreset preset)
        {
            return preset.RegSpeed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegSpeed(OxyPreset preset, double value)
        {
            preset.RegSpeed = value;
        }

        /// <summary>
        /// Unlike its neighbours, this identifier comes from PMID.PipeDiameterID rather than an
        /// Oxy-prefixed entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPipeDiameterId()
        {
            return PMID.PipeDiameterID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPipeDiameter(OxyPreset preset)
        {
            return preset.PipeDiameter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPipeDiameter(OxyPreset preset, double value)
        {
            preset.PipeDiameter = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPreheatDelayId()
        {
            return PMID.OxyPreheatDelayID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPreheatDelay(OxyPreset preset)
        {
            return preset.PreheatDelay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPreheatDelay(OxyPreset preset, double value)
        {
            preset.PreheatDelay = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPreheatOffDelayId()
        {
            return PMID.OxyPreheatOffDelayID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPreheatOffDelay(OxyPreset preset)
        {
            return preset.PreheatOffDelay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPreheatOffDelay(OxyPreset preset, double value)
        {
            preset.PreheatOffDelay = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBurningDelayId()
        {
            return PMID.OxyBurningDelayID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetBurningDelay(OxyPreset preset)
        {
            return preset.BurningDelay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBurningDelay(OxyPreset preset, double value)
        {
            preset.BurningDelay = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCutOffDelayId()
        {
            return PMID.OxyCutOffDelayID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetCutOffDelay(OxyPreset preset)
        {
            return preset.CutOffDelay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCutOffDelay(OxyPreset preset, double value)
        {
            preset.CutOffDelay = value;
        }

        /// <summary>
        /// The new locator instance is discarded, so only its constructor's side effects have any
        /// effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeServices()
        {
            new Locator.ViewModelLocator();
        }

        /// <summary>
        /// Reports Designtime inside the designer; the view model constructor makes the same check
        /// directly to skip service lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetLicenseUsageMode()
        {
            return LicenseManager.UsageMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultIoc()
        {
            return SimpleIoc.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDictionary(LocalizationManager manager)
        {
            return manager.CurrentDictionary;
        }

        /// <summary>
        /// The mode value is returned boxed as object, so callers must unbox it to its own type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisualState(OxyClientVisualState controller)
        {
            return controller.CurrentOxyfuelMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChildWindowOpened(ClientVisualState visualState, bool isOpened)
        {
            visualState.ChildWindowOpened = isOpened;
        }

        /// <summary>
        /// Source is the element the routed event is currently reported for, which can differ from
        /// OriginalSource, the element where the event started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEventSource(RoutedEventArgs e)
        {
            return e.Source;
        }

        /// <summary>
        /// Returns the effective value of the property, which includes inherited, styled and bound
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDependencyValue(DependencyObject element, DependencyProperty property)
        {
            return element.GetValue(property);
        }

        /// <summary>
        /// Returns false when the element cannot take focus, for example when it is hidden or not
        /// focusable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusElement(UIElement element)
        {
            return element.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogMessage(string preMessage, PMExceptionHandler.Level logLevel, string postMessage)
        {
            PMExceptionHandler.LogMessage(preMessage, logLevel, postMessage);
        }

        /// <summary>
        /// Uses OxyPreset's operator, which compares only metadata names ignoring case, so presets
        /// named "A" and "a" with different settings do not count as differing, and two nulls also
        /// give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PresetsDiffer(OxyPreset first, OxyPreset second)
        {
            return first != second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMach3DirectoryPath()
        {
            return UtilityMethods.GetMach3DirectiryPath();
        }

        /// <summary>
        /// Environment.GetFolderPath returns an empty string when the special folder does not
        /// physically exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }

        /// <summary>
        /// True for null, for "" and for text made only of whitespace such as "   ".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrWhiteSpace(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Returns false instead of throwing for null, invalid or inaccessible paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Only placeholder {0} can be filled; a format that uses "{1}" throws FormatException, and
        /// a null format throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatString(string format, object arg)
        {
            return string.Format(format, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultExt(FileDialog dialog, string defaultExt)
        {
            dialog.DefaultExt = defaultExt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResource(ResourceDictionary dictionary, object key)
        {
            return dictionary[key];
        }

        /// <summary>
        /// The filter must be made of description and pattern pairs separated by "|", such as "Text
        /// (*.txt)|*.txt"; a malformed string throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilter(FileDialog dialog, string filter)
        {
            dialog.Filter = filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInitialDirectory(FileDialog dialog, string initialDirectory)
        {
            dialog.InitialDirectory = initialDirectory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileName(FileDialog dialog, string fileName)
        {
            dialog.FileName = fileName;
        }

        /// <summary>
        /// Holds the full chosen path once the dialog has returned true, and otherwise whatever was
        /// set before the dialog opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFileName(FileDialog dialog)
        {
            return dialog.FileName;
        }

        /// <summary>
        /// An ordinal, case-sensitive comparison that tolerates null: "a" and "A" differ, null and
        /// null do not, and null and "" differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(string first, string second)
        {
            return first != second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartNewTask(Action taskBody, string taskName)
        {
            UtilityMethods.StartNewTask(taskBody, taskName);
        }

        /// <summary>
        /// Returns the effective name, so an unnamed entry yields its label built from material and
        /// thickness.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetMetadataName(OxyPresetMetadata metadata)
        {
            return metadata.Name;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so Concat(null, "x") returns "x".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Concat(string first, string second)
        {
            return string.Concat(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseEvent(EventHandler handler, object sender)
        {
            ExtensionMethods.Raise(handler, sender);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(ClientConfig config)
        {
            return config.Modules;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleType GetLoadedModule(ClientVisualState visualState)
        {
            return visualState.LoadedModule;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastUsedProcess(ModuleEntity module, string process)
        {
            module.LastUsedProcess = process;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientSettingsLocalCopy(ConfigurationDataViewModel configuration)
        {
            return configuration.ClientSettingsLocalCopy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWindow(Window window)
        {
            window.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ItemCollection GetItems(ItemsControl control)
        {
            return control.Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(CollectionView view)
        {
            return view.Count;
        }

        /// <summary>
        /// An index of -1 clears the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedIndex(Selector selector, int index)
        {
            selector.SelectedIndex = index;
        }

        /// <summary>
        /// Returns -1 while nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndex(Selector selector)
        {
            return selector.SelectedIndex;
        }

        /// <summary>
        /// Passes back the library's own success flag without adding any handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StorePreset(Library.OxyPresetLibrary store, OxyPreset preset)
        {
            return store.SavePreset(preset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPresetCount(ObservableSortedList<OxyPreset> presets)
        {
            return presets.Count;
        }

        /// <summary>
        /// Local time, the same clock that OxyPresetMetadata uses for its Created and Modified
        /// stamps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Concat(string first, string second, string third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Goes through the metadata setter, which also announces DefaultName; the stored preset
        /// values are not converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDistanceUnits(OxyPresetMetadata metadata, DistanceUnits value)
        {
            metadata.DistanceUnits = value;
        }

        /// <summary>
        /// A null name throws ArgumentNullException, and a change in letter case alone is ignored
        /// by the setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMetadataName(OxyPresetMetadata metadata, string name)
        {
            metadata.Name = name;
        }

        /// <summary>
        /// Returns an independent copy with cloned metadata, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ClonePreset(OxyPreset preset)
        {
            return preset.DeepClone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseTrigger(OxyfuelPresetApplyForEachViewModel viewModel, bool value)
        {
            viewModel.CloseTrigger = value;
        }

        /// <summary>
        /// Null when no WPF Application object exists in the process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Application GetCurrentApplication()
        {
            return Application.Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static WindowCollection GetWindows(Application application)
        {
            return application.Windows;
        }

        /// <summary>
        /// An owned window stays in front of its owner and closes when the owner closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOwner(Window window, Window owner)
        {
            window.Owner = owner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataContext(FrameworkElement element, object dataContext)
        {
            element.DataContext = dataContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static WindowInfo GetWindowInfo(Window window)
        {
            return ExtensionMethods.GetWindowInfo(window);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDpiScaleX(ClientVisualState visualState)
        {
            return visualState.DpiScaleX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDpiScaleY(ClientVisualState visualState)
        {
            return visualState.DpiScaleY;
        }

        /// <summary>
        /// The two multipliers are float constants, while the maximum sizes below are doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetApplyForEachHeightMultiplier()
        {
            return PMConstants.PresetApplyForEachWindowHeightMultiplier;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetApplyForEachWidthMultiplier()
        {
            return PMConstants.PresetApplyForEachWindowWidthMultiplier;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMaxApplyForEachHeight()
        {
            return PMConstants.MaxPresetApplyForEachWindowHeight;
        }

        /// <summary>
        /// If MinHeight ends up above MaxHeight, WPF layout lets MinHeight win, and the same holds
        /// for the width pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinHeight(FrameworkElement element, double value)
        {
            element.MinHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxHeight(FrameworkElement element, double value)
        {
            element.MaxHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMaxApplyForEachWidth()
        {
            return PMConstants.MaxPresetApplyForEachWindowWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinWidth(FrameworkElement element, double value)
        {
            element.MinWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxWidth(FrameworkElement element, double value)
        {
            element.MaxWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMinWidth(FrameworkElement element)
        {
            return element.MinWidth;
        }

        /// <summary>
        /// Window Left and Top are in device-independent units, not physical pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLeft(Window window, double value)
        {
            window.Left = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMinHeight(FrameworkElement element)
        {
            return element.MinHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTop(Window window, double value)
        {
            window.Top = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetTextBoxText(TextBox textBox)
        {
            return textBox.Text;
        }

        /// <summary>
        /// Any non-string object becomes null through the as cast and so counts as empty; a boxed
        /// int 5 returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTextEmpty(object text)
        {
            return string.IsNullOrWhiteSpace(text as string);
        }

        /// <summary>
        /// Returns null when the property has no binding on that element, and the same is true of
        /// GetControlBindingExpression below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BindingExpression GetBindingExpression(FrameworkElement element, DependencyProperty property)
        {
            return element.GetBindingExpression(property);
        }

        /// <summary>
        /// Copies the source value into the control, replacing whatever the user has typed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateTarget(BindingExpressionBase bindingExpression)
        {
            bindingExpression.UpdateTarget();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasError(BindingExpressionBase bindingExpression)
        {
            return bindingExpression.HasError;
        }

        /// <summary>
        /// Writes the control's value to the source and runs the binding's validation rules along
        /// the way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateSource(BindingExpressionBase bindingExpression)
        {
            bindingExpression.UpdateSource();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BindingExpression GetControlBindingExpression(FrameworkElement element, DependencyProperty property)
        {
            return element.GetBindingExpression(property);
        }

        /// <summary>
        /// Runs the validation rules without writing to the source and returns true when every rule
        /// passes; ValidateBinding below does the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidateWithoutUpdate(BindingExpressionBase bindingExpression)
        {
            return bindingExpression.ValidateWithoutUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidateBinding(BindingExpressionBase bindingExpression)
        {
            return bindingExpression.ValidateWithoutUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAutoCompleteText(AutoCompleteBox autoCompleteBox)
        {
            return autoCompleteBox.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Key GetKey(KeyEventArgs e)
        {
            return e.Key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDropDownOpen(AutoCompleteBox autoCompleteBox)
        {
            return autoCompleteBox.IsDropDownOpen;
        }

        /// <summary>
        /// Null while no suggestion is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedItem(AutoCompleteBox autoCompleteBox)
        {
            return autoCompleteBox.SelectedItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSuggestionCount(Collection<string> suggestions)
        {
            return suggestions.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMaxSuggestionsCount()
        {
            return PMConstants.MaxSuggestionsCount;
        }

        /// <summary>
        /// The index must lie from 0 to Count minus 1: with six entries, index 5 removes the last
        /// one and index 6 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveSuggestionAt(Collection<string> suggestions, int index)
        {
            suggestions.RemoveAt(index);
        }

        /// <summary>
        /// Returns the element that holds keyboard focus after the call, which may not be the
        /// element requested if focus was refused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IInputElement FocusKeyboard(IInputElement element)
        {
            return Keyboard.Focus(element);
        }

        /// <summary>
        /// If the second part is rooted, the first is dropped: combining "C:\a" with "D:\b" gives
        /// "D:\b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CombinePath(string first, string second)
        {
            return Path.Combine(first, second);
        }

        /// <summary>
        /// Returns false rather than throwing for null, for a directory path or for an inaccessible
        /// file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStorePath(Library.OxyPresetLibrary store)
        {
            return store.LibraryFilePath;
        }

        /// <summary>
        /// Strips the last segment, so "C:\dir\file.xml" gives "C:\dir", and returns null for a
        /// root such as "C:\".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Creates every missing parent directory and does nothing if the directory already exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }

        /// <summary>
        /// With overwrite false, an existing destination throws IOException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFile(string sourceFileName, string destFileName, bool overwrite)
        {
            File.Copy(sourceFileName, destFileName, overwrite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(Exception ex, PMExceptionHandler.Level logLevel, string message)
        {
            PMExceptionHandler.Log(ex, logLevel, message);
        }
    }
}
