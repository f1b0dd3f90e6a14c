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
			switch (parameter)
			{
				case Enumerations.CuttingParameterType.CuttingFeed:
					CuttingFeed = CuttingFeed + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN) < 0d ? 0d : CuttingFeed + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.ProbeStartHeight:
					ProbeStartHeight = ProbeStartHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM) < 0d ? 0d : ProbeStartHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.ProbeFeed:
					ProbeFeed = ProbeFeed + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN) < 0d ? 0d : ProbeFeed + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.PierceHeight:
					PierceHeight = PierceHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM) < 0d ? 0d : PierceHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.PierceDelay:
					PierceDelay = PierceDelay + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS) < 0d ? 0d : PierceDelay + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS);
					break;
				case Enumerations.CuttingParameterType.CuttingHeight:
					CuttingHeight = CuttingHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM) < 0d ? 0d : CuttingHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.DurationArcTransfer:
					DurationArcTransfer = DurationArcTransfer + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS) < 0d ? 0d : DurationArcTransfer + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.PureMS);
					break;
				case Enumerations.CuttingParameterType.RapidHeight:
					RapidHeight = RapidHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM) < 0d ? 0d : RapidHeight + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.ProbeRadius:
					ProbeRadius = ProbeRadius + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM) < 0d ? 0d : ProbeRadius + (plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM);
					break;
				case Enumerations.CuttingParameterType.NozzleHeight:
					NozzleHeight += plus ? AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM : -AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.KeyboardStep.Linear.MM;
					break;
				case Enumerations.CuttingParameterType.VoltageDesired:
					VoltageDesired = VoltageDesired + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V) < 0d ? 0d : VoltageDesired + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V);
					break;
				case Enumerations.CuttingParameterType.VoltageExcess:
					VoltageExcess = VoltageExcess + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V) < 0d ? 0d : VoltageExcess + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Voltage_V);
					break;
				case Enumerations.CuttingParameterType.VoltageDivider:
					VoltageDivider = VoltageDivider + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Divider : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Divider) < 0d ? 0d : VoltageDivider + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Divider : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Divider);
					break;
				case Enumerations.CuttingParameterType.RegulationDelay:
					RegulationDelay = RegulationDelay + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Delay_iS : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Delay_iS) < 0d ? 0d : RegulationDelay + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Delay_iS : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Delay_iS);
					break;
				case Enumerations.CuttingParameterType.SmartBurnHeight:
					SmartBurnHeight = SmartBurnHeight + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.BurnAmount_MM : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.BurnAmount_MM) < 0d ? 0d : SmartBurnHeight + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.BurnAmount_MM : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.BurnAmount_MM);
					break;
				case Enumerations.CuttingParameterType.RegulationSpeed:
					RegulationSpeed = RegulationSpeed + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN) < 0d ? 0d : RegulationSpeed + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.RegulationSpeedMin:
					RegulationSpeedMin = RegulationSpeedMin + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN) < 0d ? 0d : RegulationSpeedMin + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Speed.MMperMIN);
					break;
				case Enumerations.CuttingParameterType.TubeDiameter:
					TubeDiameter = TubeDiameter + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Diameter : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Diameter) < 0d ? 0d : TubeDiameter + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Diameter : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.Diameter);
					break;
				case Enumerations.CuttingParameterType.ArcSlowdownRadius:
					ArcSlowdownRadius = ArcSlowdownRadius + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownRadius : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownRadius) < 0d ? 0d : ArcSlowdownRadius + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownRadius : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownRadius);
					break;
				case Enumerations.CuttingParameterType.ArcSlowdownPercent:
					ArcSlowdownPercent = ArcSlowdownPercent + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownPercent : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownPercent) < 0d ? 0d : ArcSlowdownPercent + (plus ? (double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownPercent : -(double)NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.KeyboardStep.ArcSlowdownPercent);
					break;
				case Enumerations.CuttingParameterType.Any:
					break;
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
			var binding = (BindingExpression)(sender as TextBox).GetBindingExpression(TextBox.TextProperty);
			if (binding == null)
				return false;
			if (binding.HasValidationError)
				return true;
			binding.UpdateSource();
			return false;
		}

		/// <summary>
		/// Selects preset to instant cutting panel and update view model.
		/// </summary>
		void SelectPreset()
		{
			if (CuttingFeed > AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.CuttingFeed)
			{
				AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.CuttingFeed = CuttingFeed;
				NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.RegulationSpeedMin = RegulationSpeedMin;
			}
			else
			{
				NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.RegulationSpeedMin = RegulationSpeedMin;
				AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.CuttingFeed = CuttingFeed;
			}
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.ProbeFeed = ProbeFeed;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.ProbeStartHeight = ProbeStartHeight;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.PierceHeight = PierceHeight;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.PierceDelay = PierceDelay;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.CuttingHeight = CuttingHeight;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.DurationArcTransfer = DurationArcTransfer;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.RapidHeight = RapidHeight;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.ProbeRadius = ProbeRadius;
			AIGHKMOAFHEOMBANODPNCJDFBACBCNKHOCEN.NozzleHeight = NozzleHeight;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.VoltageDesired = VoltageDesired;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.VoltageExcess = VoltageExcess;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.VoltageDivider = VoltageDivider;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.RegulationDelay = RegulationDelay;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.RegulationSpeed = RegulationSpeed;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.SmartBurnHeight = SmartBurnHeight;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.TubeDiameter = TubeDiameter;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.ArcSlowdownRadius = ArcSlowdownRadius;
			NHBKICCDOJNONKICOLFEKOFOPJFLDEOPGIOL.ArcSlowdownPercent = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.ArcSlowdownPercent;
		}
	}
}
