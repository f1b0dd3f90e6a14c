/*
 * Fills the choice lists the configuration view binds to (languages, distance units, tab strip
 * placements, visualization qualities and shortcut groups) and takes every display text from the
 * shared localization dictionary. The Refresh methods re-read those texts for lists that already
 * exist. Tab placements, qualities and distance units are relabelled in place, while shortcut
 * groups are rebuilt. The two public handlers react to edits in an axis velocity or steps-per-unit
 * text box. They push the binding, parse the text, ask the axis command whether it accepts the
 * value, then store it and recompute the step frequency from velocity and steps per unit.
 */
namespace BrilaDex.GUI.ViewModels
{
	using GalaSoft.MvvmLight;
	using BrilaDex.GUI.Abstract;
	using BrilaDex.GUI.Core;
	using BrilaDex.GUI.Enumerations;
	using BrilaDex.GUI.Models;
	using BrilaDex.GUI.Shared.Enumerations;
	using BrilaDex.GUI.Shared.Helpers;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;

	public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeLanguages()
		{
			// In design mode only two fixed cultures are listed, and Language is left unset.
			if (this.IsInDesignMode)
			{
				this._culturesDictionary.Add(new CultureInfo("en-US"), this._localizationDictionary["English_UsaLocalizationResource"] as string);
				this._culturesDictionary.Add(new CultureInfo("pl-PL"), this._localizationDictionary["Polish_PolandLocalizationResource"] as string);
			}
			else
			{
				// Without the service or its client settings, every entry of AllLanguages is
				// copied and the first key becomes the selected language.
				if (this._pmControlsService?.ClientSettings == null)
				{
					foreach (var lang in this.AllLanguages.Keys)
					{
						this._culturesDictionary.Add(lang, this.AllLanguages[lang]);
					}

					this.Language = this._culturesDictionary.Keys.First();
					return;
				}


				// This branch only selects a culture already present in the dictionary. It matches
				// by string form, so pl-PL is compared as the text "pl-PL". If nothing matches,
				// Language keeps its previous value.
				foreach (var variant in this._culturesDictionary.Keys)
				{
					if (variant.ToString() != this._pmControlsService.ClientSettings.System.DefaultLanguage.ToString())
						continue;

					this.Language = variant;
					break;
				}

			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDistanceUnits()
		{
			// Clearing first means a repeated call replaces the units instead of adding them a
			// second time.
			this.DistanceUnitsModels.Clear();

			foreach (var unit in HelperMethods.GetAllValuesOfEnum<DistanceUnits>())
			{
				// The resource key is built from the enum member name, so a member X looks up
				// "X_DistanceUnitLocalizationResource". A missing or non-string resource falls
				// back to the unknown-string text.
				DistanceUnitsModels.Add(new DistanceUnitsModel(unit, this._localizationDictionary[$"{unit}_DistanceUnitLocalizationResource"] as string ?? this._localizationDictionary["String_UnknownLocalizationResource"] as string));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeTabStripPlacementValuesForList()
		{
			// The list is created lazily, and the Count check below makes later calls return
			// without adding anything.
			if (this._tabStripPlacements == null)
			{
				this._tabStripPlacements = new List<TabStripPlacementVariant>();
			}

			if (this._tabStripPlacements.Count > 0)
				return;

			// The entries are added in the order Auto, Left, Top, Right, Bottom, which is the
			// order the list presents.
			this._tabStripPlacements.Add(new TabStripPlacementVariant(TabStripPlacement.Auto, this._localizationDictionary["Automatic_TabStripPlacementLocalizationResource"] as string));
			this._tabStripPlacements.Add(new TabStripPlacementVariant(TabStripPlacement.Left, this._localizationDictionary["Left_TabStripPlacementLocalizationResource"] as string));
			this._tabStripPlacements.Add(new TabStripPlacementVariant(TabStripPlacement.Top, this._localizationDictionary["Top_TabStripPlacementLocalizationResource"] as string));
			this._tabStripPlacements.Add(new TabStripPlacementVariant(TabStripPlacement.Right, this._localizationDictionary["Right_TabStripPlacementLocalizationResource"] as string));
			this._tabStripPlacements.Add(new TabStripPlacementVariant(TabStripPlacement.Bottom, this._localizationDictionary["Bottom_TabStripPlacementLocalizationResource"] as string));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeVisualizationQualityValuesForList()
		{
			if (this._visualizationQualities == null)
			{
				this._visualizationQualities = new List<VisualizationQualityVariant>();
			}

			// Low, Medium and High are appended in that order each time this runs, since there is
			// no count check here.
			this._visualizationQualities.Add(
				new VisualizationQualityVariant
				{
					FriendlyName = this._localizationDictionary["Low_QualityValueLocalizationResource"] as string,
					VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.Low
				});

			this._visualizationQualities.Add(
				new VisualizationQualityVariant
				{
					FriendlyName = this._localizationDictionary["Medium_QualityValueLocalizationResource"] as string,
					VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.Medium
				});

			this._visualizationQualities.Add(
				new VisualizationQualityVariant
				{
					FriendlyName = this._localizationDictionary["High_QualityValueLocalizationResource"] as string,
					VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.High
				});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshEnumNamesInLists()
		{
			// Refresh Tab Strip Placements
			foreach (var variant in this._tabStripPlacements)
			{
				// Only Value is overwritten, so the existing variant objects stay in the list. A
				// placement outside these five cases keeps its old text.
				switch (variant.Key)
				{
					case TabStripPlacement.Auto:
						variant.Value = this._localizationDictionary["Automatic_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Left:
						variant.Value = this._localizationDictionary["Left_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Bottom:
						variant.Value = this._localizationDictionary["Bottom_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Top:
						variant.Value = this._localizationDictionary["Top_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Right:
						variant.Value = this._localizationDictionary["Right_TabStripPlacementLocalizationResource"] as string;
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshDistanceUnitsModels()
		{
			foreach (var entry in this.DistanceUnitsModels)
			{
				// The enum member is found as the first value that entry.IsTypeDistanceUnit
				// accepts. First throws InvalidOperationException if no member matches.
				entry.DisplayName = this._localizationDictionary[$"{HelperMethods.GetAllValuesOfEnum<DistanceUnits>().First(entry.IsTypeDistanceUnit)}_DistanceUnitLocalizationResource"] as string ?? this._localizationDictionary["String_UnknownLocalizationResource"] as string;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshAllVisualizationQualityValues()
		{
			foreach (var model in this._visualizationQualities)
			{
				switch (model.VisualizationQuality)
				{
					case VisualizationControl.VisualizationUserControl.VisualizationQuality.High:
						model.FriendlyName = this._localizationDictionary["High_QualityValueLocalizationResource"] as string;
						break;
					case VisualizationControl.VisualizationUserControl.VisualizationQuality.Low:
						model.FriendlyName = this._localizationDictionary["Low_QualityValueLocalizationResource"] as string;
						break;
					case VisualizationControl.VisualizationUserControl.VisualizationQuality.Medium:
						model.FriendlyName = this._localizationDictionary["Medium_QualityValueLocalizationResource"] as string;
						break;
					default:
						// Any quality other than the three known levels aborts the refresh with an
						// exception.
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshShortcutGroupNames()
		{
			// The dictionary is rebuilt from scratch on every call.
			this._shortcutGroups.Clear();

			foreach (var shortcutGroup in HelperMethods.GetAllValuesOfEnum<ShortcutGroup>())
			{
				var value = this._localizationDictionary[$"{shortcutGroup}_ShortcutGroupLocalizationResource"] as string;

				// A group without a string resource is left out, so it has no entry at all.
				if (value == null)
					continue;

				this._shortcutGroups.Add(shortcutGroup,value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AxisVelocityChanged(RoutedEventArgs args)
		{
			// The handler only works for events raised by a TextBox. Any other source is rejected.
			var perTimeTextBox = args.OriginalSource as TextBox;

			if (perTimeTextBox == null)
			{
				throw new ArgumentException(@"Routed Event Arguments Source should be of type TextBox", nameof(args));
			}

			BindingExpression textBoxBindingExpression = perTimeTextBox.GetBindingExpression(TextBox.TextProperty);

			if (textBoxBindingExpression == null)
			{
				throw new ArgumentException(@"Text box should have a value binding", nameof(args));
			}

			// The typed text is pushed to the bound property before the axis is touched, so the
			// bound value updates even when the axis later refuses the number.
			textBoxBindingExpression.UpdateSource();

			var convertedTextBoxValue = perTimeTextBox.Text.ToDoubleOr();

			// A NaN result stops here, and the axis, StepsFrequency and TempVelocity stay
			// unchanged.
			if (convertedTextBoxValue.IsNan())
				return;

			// If SelectedAxis or its Axis is null, the condition becomes null and "?? true" makes
			// the method return. Otherwise it returns when the command rejects the value.
			if (!SelectedAxis?.Axis?.VelocityCommand.CanExecute(convertedTextBoxValue) ?? true)
				return;

			SelectedAxis.Axis.Velocity = convertedTextBoxValue;

			// For example, velocity 600 with 200 steps per unit gives 600 / 60000 * 200 = 2 before
			// rounding.
			this.StepsFrequency = (convertedTextBoxValue/60000*SelectedAxis.Axis.StepsPerUnit).RoundDecimals();

			// TempVelocity keeps the last value the axis accepted.
			this.TempVelocity = convertedTextBoxValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AxisStepsPerUnitChanged(RoutedEventArgs args)
		{
			var stepsPerUnitTextBox = args.OriginalSource as TextBox;

			if (stepsPerUnitTextBox == null)
			{
				throw new ArgumentException(@"Routed Event Arguments Source should be of type TextBox", nameof(args));
			}

			BindingExpression textBoxBindingExpression = stepsPerUnitTextBox.GetBindingExpression(TextBox.TextProperty);

			if (textBoxBindingExpression == null)
			{
				throw new ArgumentException(@"Text box should have a value binding", nameof(args));
			}

			textBoxBindingExpression.UpdateSource();

			var convertedTextBoxValue = stepsPerUnitTextBox.Text.ToDoubleOr();

			if (convertedTextBoxValue.IsNan())
				return;

			// The same null and CanExecute guard applies, this time through the steps-per-unit
			// command.
			if (!SelectedAxis?.Axis?.SetStepsPerUnitCommand.CanExecute(convertedTextBoxValue) ?? true)
				return;

			SelectedAxis.Axis.StepsPerUnit = convertedTextBoxValue;

			// This is the same formula with the new steps value. For example, velocity 1200 with
			// 50 steps gives 1200 / 60000 * 50 = 1.
			this.StepsFrequency = (SelectedAxis.Axis.Velocity / 60000 * convertedTextBoxValue).RoundDecimals();

			// TempStepsPer keeps the last steps-per-unit value the axis accepted.
			this.TempStepsPer = convertedTextBoxValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateApplicationInstance()
		{
			if (this.SelectedAxis != null) 
			{
				// This recomputes the frequency from the axis' stored values, with the same
				// formula the two handlers use.
				this.StepsFrequency = (this.SelectedAxis.Axis.Velocity / 60000 * this.SelectedAxis.Axis.StepsPerUnit).RoundDecimals();
			}
		}

		#endregion
	}
}
