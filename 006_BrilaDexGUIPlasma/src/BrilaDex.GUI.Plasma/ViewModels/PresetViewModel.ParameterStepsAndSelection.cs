/*
 * Adjusts a preset's cutting and regulation parameters by keyboard steps, commits pending text box
 * edits, and copies the preset's values into the move and regulation parameter view models.
 * moveParamsVM and regulationParamsVM are used in both directions: their KeyboardStep objects
 * supply the step sizes that SetParameter adds or subtracts, and SelectPreset writes this preset's
 * values back into them. SetParameter changes one property per call, while SelectPreset transfers
 * all of them at once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Microsoft.Win32;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Plasma.Models;

namespace BrilaDex.GUI.Plasma.ViewModels
{
	/// <summary>
	/// View model for preset's selected parameters are displayed in view's panel.
	/// </summary>
	public partial class PresetViewModel : ViewModelBase
	{
		/// <summary>
		/// Common absracted method for increasement and decreasement of preset's selected parameters.
		/// </summary>
		/// <param name="parameter">Parameter, which must be increased or decreased.</param>
		/// <param name="plus">Choosing whether the argument should be increased (true) or decreased (false).</param>
		void SetParameter(Enumerations.CuttingParameterType parameter, bool plus)
		{
			// Each case computes the stepped value twice, once for the comparison and once for the
			// assignment, and writes 0 whenever the result would be negative. For example,
			// CuttingFeed 100 with a step of 250 and plus false gives 100 - 250 = -150, so
			// CuttingFeed becomes 0; with plus true it becomes 350.
			switch (parameter)
			{
				case Enumerations.CuttingParameterType.CuttingFeed:
					// Feed cases use the linear step in millimetres per minute, while height and
					// radius cases use the linear step in millimetres.
					CuttingFeed = CuttingFeed + (plus ? moveParamsVM.KeyboardStep.Linear.MMperMIN : -moveParamsVM.KeyboardStep.Linear.MMperMIN) < 0d ? 0d : CuttingFeed + (plus ? moveParamsVM.KeyboardStep.Linear.MMperMIN : -moveParamsVM.KeyboardStep.Linear.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.ProbeStartHeight:
					ProbeStartHeight = ProbeStartHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM) < 0d ? 0d : ProbeStartHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.ProbeFeed:
					ProbeFeed = ProbeFeed + (plus ? moveParamsVM.KeyboardStep.Linear.MMperMIN : -moveParamsVM.KeyboardStep.Linear.MMperMIN) < 0d ? 0d : ProbeFeed + (plus ? moveParamsVM.KeyboardStep.Linear.MMperMIN : -moveParamsVM.KeyboardStep.Linear.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.PierceHeight:
					PierceHeight = PierceHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM) < 0d ? 0d : PierceHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.PierceDelay:
					// Delay cases, here and for DurationArcTransfer, step by the PureMS amount
					// from the move parameters' keyboard step.
					PierceDelay = PierceDelay + (plus ? moveParamsVM.KeyboardStep.PureMS : -moveParamsVM.KeyboardStep.PureMS) < 0d ? 0d : PierceDelay + (plus ? moveParamsVM.KeyboardStep.PureMS : -moveParamsVM.KeyboardStep.PureMS);
					break;
				case Enumerations.CuttingParameterType.CuttingHeight:
					CuttingHeight = CuttingHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM) < 0d ? 0d : CuttingHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.DurationArcTransfer:
					DurationArcTransfer = DurationArcTransfer + (plus ? moveParamsVM.KeyboardStep.PureMS : -moveParamsVM.KeyboardStep.PureMS) < 0d ? 0d : DurationArcTransfer + (plus ? moveParamsVM.KeyboardStep.PureMS : -moveParamsVM.KeyboardStep.PureMS);
					break;
				case Enumerations.CuttingParameterType.RapidHeight:
					RapidHeight = RapidHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM) < 0d ? 0d : RapidHeight + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.ProbeRadius:
					ProbeRadius = ProbeRadius + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM) < 0d ? 0d : ProbeRadius + (plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.NozzleHeight:
					// Unlike the other cases, NozzleHeight is shifted without the zero clamp, so
					// repeated decreases can take it below zero.
					NozzleHeight += plus ? moveParamsVM.KeyboardStep.Linear.MM : -moveParamsVM.KeyboardStep.Linear.MM;
					break;
				case Enumerations.CuttingParameterType.VoltageDesired:
					// From here on the step sizes come from regulationParamsVM.KeyboardStep and
					// are cast to double, so the sum and its comparison with 0d are done in
					// double.
					VoltageDesired = VoltageDesired + (plus ? (double)regulationParamsVM.KeyboardStep.Voltage_V : -(double)regulationParamsVM.KeyboardStep.Voltage_V) < 0d ? 0d : VoltageDesired + (plus ? (double)regulationParamsVM.KeyboardStep.Voltage_V : -(double)regulationParamsVM.KeyboardStep.Voltage_V);
					break;
				case Enumerations.CuttingParameterType.VoltageExcess:
					VoltageExcess = VoltageExcess + (plus ? (double)regulationParamsVM.KeyboardStep.Voltage_V : -(double)regulationParamsVM.KeyboardStep.Voltage_V) < 0d ? 0d : VoltageExcess + (plus ? (double)regulationParamsVM.KeyboardStep.Voltage_V : -(double)regulationParamsVM.KeyboardStep.Voltage_V);
					break;
				case Enumerations.CuttingParameterType.VoltageDivider:
					// Each regulation value reads its own step field, so changing one step size
					// affects only the parameters that read it; RegulationSpeed and
					// RegulationSpeedMin share Speed.MMperMIN.
					VoltageDivider = VoltageDivider + (plus ? (double)regulationParamsVM.KeyboardStep.Divider : -(double)regulationParamsVM.KeyboardStep.Divider) < 0d ? 0d : VoltageDivider + (plus ? (double)regulationParamsVM.KeyboardStep.Divider : -(double)regulationParamsVM.KeyboardStep.Divider);
					break;
				case Enumerations.CuttingParameterType.RegulationDelay:
					RegulationDelay = RegulationDelay + (plus ? (double)regulationParamsVM.KeyboardStep.Delay_iS : -(double)regulationParamsVM.KeyboardStep.Delay_iS) < 0d ? 0d : RegulationDelay + (plus ? (double)regulationParamsVM.KeyboardStep.Delay_iS : -(double)regulationParamsVM.KeyboardStep.Delay_iS);
					break;
				case Enumerations.CuttingParameterType.SmartBurnHeight:
					SmartBurnHeight = SmartBurnHeight + (plus ? (double)regulationParamsVM.KeyboardStep.BurnAmount_MM : -(double)regulationParamsVM.KeyboardStep.BurnAmount_MM) < 0d ? 0d : SmartBurnHeight + (plus ? (double)regulationParamsVM.KeyboardStep.BurnAmount_MM : -(double)regulationParamsVM.KeyboardStep.BurnAmount_MM);
					break;
				case Enumerations.CuttingParameterType.RegulationSpeed:
					RegulationSpeed = RegulationSpeed + (plus ? (double)regulationParamsVM.KeyboardStep.Speed.MMperMIN : -(double)regulationParamsVM.KeyboardStep.Speed.MMperMIN) < 0d ? 0d : RegulationSpeed + (plus ? (double)regulationParamsVM.KeyboardStep.Speed.MMperMIN : -(double)regulationParamsVM.KeyboardStep.Speed.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.RegulationSpeedMin:
					RegulationSpeedMin = RegulationSpeedMin + (plus ? (double)regulationParamsVM.KeyboardStep.Speed.MMperMIN : -(double)regulationParamsVM.KeyboardStep.Speed.MMperMIN) < 0d ? 0d : RegulationSpeedMin + (plus ? (double)regulationParamsVM.KeyboardStep.Speed.MMperMIN : -(double)regulationParamsVM.KeyboardStep.Speed.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.TubeDiameter:
					TubeDiameter = TubeDiameter + (plus ? (double)regulationParamsVM.KeyboardStep.Diameter : -(double)regulationParamsVM.KeyboardStep.Diameter) < 0d ? 0d : TubeDiameter + (plus ? (double)regulationParamsVM.KeyboardStep.Diameter : -(double)regulationParamsVM.KeyboardStep.Diameter);
					break;
				case Enumerations.CuttingParameterType.ArcSlowdownRadius:
					ArcSlowdownRadius = ArcSlowdownRadius + (plus ? (double)regulationParamsVM.KeyboardStep.ArcSlowdownRadius : -(double)regulationParamsVM.KeyboardStep.ArcSlowdownRadius) < 0d ? 0d : ArcSlowdownRadius + (plus ? (double)regulationParamsVM.KeyboardStep.ArcSlowdownRadius : -(double)regulationParamsVM.KeyboardStep.ArcSlowdownRadius);
					break;
				case Enumerations.CuttingParameterType.ArcSlowdownPercent:
					ArcSlowdownPercent = ArcSlowdownPercent + (plus ? (double)regulationParamsVM.KeyboardStep.ArcSlowdownPercent : -(double)regulationParamsVM.KeyboardStep.ArcSlowdownPercent) < 0d ? 0d : ArcSlowdownPercent + (plus ? (double)regulationParamsVM.KeyboardStep.ArcSlowdownPercent : -(double)regulationParamsVM.KeyboardStep.ArcSlowdownPercent);
					break;
				// Any leaves every parameter unchanged, so a caller with no specific parameter
				// selected can call this method without effect.
				case Enumerations.CuttingParameterType.Any:
					break;
				// A value without a case, such as an integer cast to the enumeration outside its
				// listed members, throws instead of being ignored.
				default:
					throw new ArgumentOutOfRangeException(nameof(parameter), parameter, null);
			}
		}

		/// <summary>
		/// Evaluates wheter any parameter is in focus while enter has been pressed.
		/// </summary>
		/// <param name="sender">Object, that raises the event.</param>
		/// <returns>True, if any parameter is focused; false, - otherwise.</returns>
		static bool IsAnyParameterFocused(object sender)
		{
			// sender must be a TextBox; for any other object the as cast yields null and the
			// method call throws NullReferenceException.
			var binding = (BindingExpression)(sender as TextBox).GetBindingExpression(TextBox.TextProperty);
			// A text box whose Text is not bound has nothing to commit, so it reports false.
			if (binding == null)
				return false;
			// True is returned before UpdateSource, so this method never pushes text that failed
			// validation.
			if (binding.HasValidationError)
				return true;
			// Without a validation error, the current text is written to the bound property
			// explicitly, committing the edit even if the binding's own update trigger has not
			// fired yet; the method then returns false.
			binding.UpdateSource();
			return false;
		}

		/// <summary>
		/// Selects preset to instant cutting panel and update view model.
		/// </summary>
		void SelectPreset()
		{
			// The order of the two linked writes depends on the direction of the feed change: when
			// the preset's CuttingFeed is higher than the current one, the feed is written before
			// RegulationSpeedMin; otherwise, including equal values, RegulationSpeedMin is written
			// first. For example, a current feed of 1000 with a preset feed of 1500 takes the
			// first branch, while a preset feed of 800 or 1000 takes the second. Keep this order
			// when changing either setter or this method.
			if (CuttingFeed > moveParamsVM.CuttingFeed)
			{
				moveParamsVM.CuttingFeed = CuttingFeed;
				regulationParamsVM.RegulationSpeedMin = RegulationSpeedMin;
			}
			else
			{
				regulationParamsVM.RegulationSpeedMin = RegulationSpeedMin;
				moveParamsVM.CuttingFeed = CuttingFeed;
			}
			// The remaining move parameters are copied one to one from the matching properties of
			// this view model.
			moveParamsVM.ProbeFeed = ProbeFeed;
			moveParamsVM.ProbeStartHeight = ProbeStartHeight;
			moveParamsVM.PierceHeight = PierceHeight;
			moveParamsVM.PierceDelay = PierceDelay;
			moveParamsVM.CuttingHeight = CuttingHeight;
			moveParamsVM.DurationArcTransfer = DurationArcTransfer;
			moveParamsVM.RapidHeight = RapidHeight;
			moveParamsVM.ProbeRadius = ProbeRadius;
			moveParamsVM.NozzleHeight = NozzleHeight;
			// Regulation values are copied the same way into regulationParamsVM.
			regulationParamsVM.VoltageDesired = VoltageDesired;
			regulationParamsVM.VoltageExcess = VoltageExcess;
			regulationParamsVM.VoltageDivider = VoltageDivider;
			regulationParamsVM.RegulationDelay = RegulationDelay;
			regulationParamsVM.RegulationSpeed = RegulationSpeed;
			regulationParamsVM.SmartBurnHeight = SmartBurnHeight;
			regulationParamsVM.TubeDiameter = TubeDiameter;
			regulationParamsVM.ArcSlowdownRadius = ArcSlowdownRadius;
			// Unlike the other values, ArcSlowdownPercent is read from SelectedPreset rather than
			// from this view model's own ArcSlowdownPercent property, so SelectedPreset must be
			// non-null when this method runs.
			regulationParamsVM.ArcSlowdownPercent = SelectedPreset.ArcSlowdownPercent;
		}
	}
}
