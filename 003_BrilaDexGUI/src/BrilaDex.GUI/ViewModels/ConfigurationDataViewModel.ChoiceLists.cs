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
			if (this.IsInDesignMode)
			{
				this.ABKFFFECNCBCNILGHJKFHCJHHLKNHMEABBPB.Add(new CultureInfo("en-US"), this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["English_UsaLocalizationResource"] as string);
				this.ABKFFFECNCBCNILGHJKFHCJHHLKNHMEABBPB.Add(new CultureInfo("pl-PL"), this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Polish_PolandLocalizationResource"] as string);
			}
			else
			{
				if (this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN?.ClientSettings == null)
				{
					foreach (var lang in this.AllLanguages.Keys)
					{
						this.ABKFFFECNCBCNILGHJKFHCJHHLKNHMEABBPB.Add(lang, this.AllLanguages[lang]);
					}

					this.Language = this.ABKFFFECNCBCNILGHJKFHCJHHLKNHMEABBPB.Keys.First();
					return;
				}


				foreach (var variant in this.ABKFFFECNCBCNILGHJKFHCJHHLKNHMEABBPB.Keys)
				{
					if (variant.ToString() != this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DefaultLanguage.ToString())
						continue;

					this.Language = variant;
					break;
				}

			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDistanceUnits()
		{
			this.DistanceUnitsModels.Clear();

			foreach (var unit in HelperMethods.GetAllValuesOfEnum<DistanceUnits>())
			{
				DistanceUnitsModels.Add(new DistanceUnitsModel(unit, this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[$"{unit}_DistanceUnitLocalizationResource"] as string ?? this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["String_UnknownLocalizationResource"] as string));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeTabStripPlacementValuesForList()
		{
			if (this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN == null)
			{
				this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN = new List<TabStripPlacementVariant>();
			}

			if (this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN.Count > 0)
				return;

			this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN.Add(new TabStripPlacementVariant(TabStripPlacement.Auto, this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Automatic_TabStripPlacementLocalizationResource"] as string));
			this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN.Add(new TabStripPlacementVariant(TabStripPlacement.Left, this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Left_TabStripPlacementLocalizationResource"] as string));
			this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN.Add(new TabStripPlacementVariant(TabStripPlacement.Top, this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Top_TabStripPlacementLocalizationResource"] as string));
			this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN.Add(new TabStripPlacementVariant(TabStripPlacement.Right, this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Right_TabStripPlacementLocalizationResource"] as string));
			this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN.Add(new TabStripPlacementVariant(TabStripPlacement.Bottom, this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Bottom_TabStripPlacementLocalizationResource"] as string));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeVisualizationQualityValuesForList()
		{
			if (this.HAKCPMDLLCBGHIGINDDOFFDDNPAPFIGIELIM == null)
			{
				this.HAKCPMDLLCBGHIGINDDOFFDDNPAPFIGIELIM = new List<VisualizationQualityVariant>();
			}

			this.HAKCPMDLLCBGHIGINDDOFFDDNPAPFIGIELIM.Add(
				new VisualizationQualityVariant
				{
					FriendlyName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Low_QualityValueLocalizationResource"] as string,
					VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.Low
				});

			this.HAKCPMDLLCBGHIGINDDOFFDDNPAPFIGIELIM.Add(
				new VisualizationQualityVariant
				{
					FriendlyName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Medium_QualityValueLocalizationResource"] as string,
					VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.Medium
				});

			this.HAKCPMDLLCBGHIGINDDOFFDDNPAPFIGIELIM.Add(
				new VisualizationQualityVariant
				{
					FriendlyName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["High_QualityValueLocalizationResource"] as string,
					VisualizationQuality = VisualizationControl.VisualizationUserControl.VisualizationQuality.High
				});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshEnumNamesInLists()
		{
			// Refresh Tab Strip Placements
			foreach (var variant in this.GMJNCANEJHPBKHKKJAEBBJOGKADDKGJAMAKN)
			{
				switch (variant.Key)
				{
					case TabStripPlacement.Auto:
						variant.Value = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Automatic_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Left:
						variant.Value = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Left_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Bottom:
						variant.Value = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Bottom_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Top:
						variant.Value = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Top_TabStripPlacementLocalizationResource"] as string;
						break;
					case TabStripPlacement.Right:
						variant.Value = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Right_TabStripPlacementLocalizationResource"] as string;
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshDistanceUnitsModels()
		{
			foreach (var entry in this.DistanceUnitsModels)
			{
				entry.DisplayName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[$"{HelperMethods.GetAllValuesOfEnum<DistanceUnits>().First(entry.IsTypeDistanceUnit)}_DistanceUnitLocalizationResource"] as string ?? this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["String_UnknownLocalizationResource"] as string;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshAllVisualizationQualityValues()
		{
			foreach (var model in this.HAKCPMDLLCBGHIGINDDOFFDDNPAPFIGIELIM)
			{
				switch (model.VisualizationQuality)
				{
					case VisualizationControl.VisualizationUserControl.VisualizationQuality.High:
						model.FriendlyName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["High_QualityValueLocalizationResource"] as string;
						break;
					case VisualizationControl.VisualizationUserControl.VisualizationQuality.Low:
						model.FriendlyName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Low_QualityValueLocalizationResource"] as string;
						break;
					case VisualizationControl.VisualizationUserControl.VisualizationQuality.Medium:
						model.FriendlyName = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE["Medium_QualityValueLocalizationResource"] as string;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshShortcutGroupNames()
		{
			this.AKJAHFPBBJBMACPMCKMJHBDDFJIGJJMOALNM.Clear();

			foreach (var shortcutGroup in HelperMethods.GetAllValuesOfEnum<ShortcutGroup>())
			{
				var value = this.NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[$"{shortcutGroup}_ShortcutGroupLocalizationResource"] as string;

				if (value == null)
					continue;

				this.AKJAHFPBBJBMACPMCKMJHBDDFJIGJJMOALNM.Add(shortcutGroup,value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AxisVelocityChanged(RoutedEventArgs args)
		{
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

			textBoxBindingExpression.UpdateSource();

			var convertedTextBoxValue = perTimeTextBox.Text.ToDoubleOr();

			if (convertedTextBoxValue.IsNan())
				return;

			if (!SelectedAxis?.Axis?.VelocityCommand.CanExecute(convertedTextBoxValue) ?? true)
				return;

			SelectedAxis.Axis.Velocity = convertedTextBoxValue;

			this.StepsFrequency = (convertedTextBoxValue/60000*SelectedAxis.Axis.StepsPerUnit).RoundDecimals();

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

			if (!SelectedAxis?.Axis?.SetStepsPerUnitCommand.CanExecute(convertedTextBoxValue) ?? true)
				return;

			SelectedAxis.Axis.StepsPerUnit = convertedTextBoxValue;

			this.StepsFrequency = (SelectedAxis.Axis.Velocity / 60000 * convertedTextBoxValue).RoundDecimals();

			this.TempStepsPer = convertedTextBoxValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateApplicationInstance()
		{
			if (this.SelectedAxis != null) 
			{
				this.StepsFrequency = (this.SelectedAxis.Axis.Velocity / 60000 * this.SelectedAxis.Axis.StepsPerUnit).RoundDecimals();
			}
		}

		#endregion
	}
}
