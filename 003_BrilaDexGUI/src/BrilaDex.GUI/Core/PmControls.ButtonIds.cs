/*
 * Exposes identifiers held on PMID through one parameterless static getter each on the partial
 * class PmControls, each returning its member typed as object. Each getter reads its PMID member
 * when it is called and returns it without conversion or checks. This part of PmControls declares
 * no fields and keeps no state, so the getters can be called in any order and from anywhere in the
 * assembly that can see internal members. Every method carries MethodImplOptions.NoInlining, so
 * the JIT keeps each getter as a real call instead of copying its body into callers. The getters
 * are grouped by name prefix: jog, probe, FR, RR, spindle, tool, pipe diameter, 3D view, value
 * change, macro, server, device and plasma.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Core
{
	public sealed partial class PmControls
	{
		/// <summary>
		/// Because the return type is object, a caller that needs the identifier's own type must
		/// cast or unbox it, and a cast to the wrong type fails at run time with
		/// InvalidCastException. If the PMID member is null, the getter returns null unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnJRPlusID()
		{
			// The member is read on every call rather than cached here, so if it is reassigned
			// while the program runs, later calls return the new value.
			return PMID.BtnJRPlusID;
		}

		/// <summary>
		/// NoInlining keeps this one-line getter as its own frame in stack traces and profiler
		/// output. Dropping the attribute would let the JIT copy the return statement into callers,
		/// but the returned value would be the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnJogModeIncID()
		{
			return PMID.BtnJogModeIncID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnJogModeContID()
		{
			return PMID.BtnJogModeContID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnJogUnitsModeID()
		{
			return PMID.BtnJogUnitsModeID;
		}

		/// <summary>
		/// The name ends in Id, not ID, matching the PMID member exactly. Getters in this file copy
		/// each member's casing, so search for a counterpart by its exact spelling rather than
		/// assuming the ID suffix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnJogIncCycleStepSwitcherId()
		{
			return PMID.BtnJogIncCycleStepSwitcherId;
		}

		/// <summary>
		/// Nine analog getters follow, one per axis letter in the order X, Y, Z, A, B, C, U, V, W.
		/// There is no accessor that takes an axis index, so code that loops over axes must call
		/// each getter by name or build its own mapping.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogXAnalogID()
		{
			return PMID.JogXAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogYAnalogID()
		{
			return PMID.JogYAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogZAnalogID()
		{
			return PMID.JogZAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogAAnalogID()
		{
			return PMID.JogAAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogBAnalogID()
		{
			return PMID.JogBAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogCAnalogID()
		{
			return PMID.JogCAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogUAnalogID()
		{
			return PMID.JogUAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogVAnalogID()
		{
			return PMID.JogVAnalogID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogWAnalogID()
		{
			return PMID.JogWAnalogID;
		}

		/// <summary>
		/// JogRate, JogRateInUnits, JogStep, JogRateMin and JogRateMax each read a separate PMID
		/// member. Fetching one never reads or changes another, so a caller needing both the rate
		/// and its limits makes several calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogRateID()
		{
			return PMID.JogRateID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogRateInUnitsID()
		{
			return PMID.JogRateInUnitsID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogStepID()
		{
			return PMID.JogStepID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogRateMinID()
		{
			return PMID.JogRateMinID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJogRateMaxID()
		{
			return PMID.JogRateMaxID;
		}

		/// <summary>
		/// ValueToChangeID is a separate member from the BtnIncreaseValueID and BtnDecreaseValueID
		/// getters further down. Nothing in this file connects the three.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetValueToChangeID()
		{
			return PMID.ValueToChangeID;
		}

		/// <summary>
		/// Five probe button getters follow: Z, then X minus, X plus, Y minus and Y plus.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnProbeZID()
		{
			return PMID.BtnProbeZID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnProbeXMinusID()
		{
			return PMID.BtnProbeXMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnProbeXPlusID()
		{
			return PMID.BtnProbeXPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnProbeYMinusID()
		{
			return PMID.BtnProbeYMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnProbeYPlusID()
		{
			return PMID.BtnProbeYPlusID;
		}

		/// <summary>
		/// The FR buttons cover plus, minus, min, normal and max. The FRCurPercent, FRCurMinute,
		/// FRCurRev, FRMin, FRNormal and FRMax getters below read separate members from these
		/// buttons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnFRPlusID()
		{
			return PMID.BtnFRPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnFRMinusID()
		{
			return PMID.BtnFRMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnFRMinID()
		{
			return PMID.BtnFRMinID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnFRNormalID()
		{
			return PMID.BtnFRNormalID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnFRMaxID()
		{
			return PMID.BtnFRMaxID;
		}

		/// <summary>
		/// The name ends in Id and is used as it stands. It reads its own PMID member, which is
		/// separate from the FR button members around it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnLockFroSroId()
		{
			return PMID.BtnLockFroSroId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRCurPercentID()
		{
			return PMID.FRCurPercentID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRCurMinuteID()
		{
			return PMID.FRCurMinuteID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRCurRevID()
		{
			return PMID.FRCurRevID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRMinID()
		{
			return PMID.FRMinID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRNormalID()
		{
			return PMID.FRNormalID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRMaxID()
		{
			return PMID.FRMaxID;
		}

		/// <summary>
		/// The name carries both the FR and RR prefixes. It reads its own member, FRRRCurMinuteID,
		/// and not FRCurMinuteID or RRCurMinuteID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFRRRCurMinuteID()
		{
			return PMID.FRRRCurMinuteID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFeedRateFromGcodeId()
		{
			return PMID.FeedRateFromGcodeId;
		}

		/// <summary>
		/// The RR buttons mirror the FR buttons except that there is no BtnRRNormalID getter, even
		/// though RRNormalID exists below. Code that handles FR and RR the same way has no
		/// normal-button counterpart to call for RR.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnRRPlusID()
		{
			return PMID.BtnRRPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnRRMinusID()
		{
			return PMID.BtnRRMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnRRMinID()
		{
			return PMID.BtnRRMinID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnRRMaxID()
		{
			return PMID.BtnRRMaxID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRRCurPercentID()
		{
			return PMID.RRCurPercentID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRRCurMinuteID()
		{
			return PMID.RRCurMinuteID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRRCurRevID()
		{
			return PMID.RRCurRevID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRRMinID()
		{
			return PMID.RRMinID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRRNormalID()
		{
			return PMID.RRNormalID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRRMaxID()
		{
			return PMID.RRMaxID;
		}
		/// <summary>
		/// Spindle getters use the Sp prefix. Its presets are named Low, Normal and High, where FR
		/// and RR use Min, Normal and Max, so a name pattern built for one group will not find the
		/// other group's getters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSpMinusID()
		{
			return PMID.BtnSpMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSpPlusID()
		{
			return PMID.BtnSpPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSpCWID()
		{
			return PMID.BtnSpCWID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSpCCWID()
		{
			return PMID.BtnSpCCWID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSpNormalID()
		{
			return PMID.BtnSpNormalID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSpToggleID()
		{
			return PMID.BtnSpToggleID;
		}

		/// <summary>
		/// The flood and mist toggle getters sit beside the spindle buttons but read their own
		/// members. LedSpindleChangingId further down ends in Id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnFloodToggleID()
		{
			return PMID.BtnFloodToggleID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnMistToggleID()
		{
			return PMID.BtnMistToggleID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLedSpindleChangingId()
		{
			return PMID.LedSpindleChangingId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpCurPercentID()
		{
			return PMID.SpCurPercentID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpCurMinuteID()
		{
			return PMID.SpCurMinuteID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpLowID()
		{
			return PMID.SpLowID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpNormalID()
		{
			return PMID.SpNormalID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpHighID()
		{
			return PMID.SpHighID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpindleSpeedFromGcodeId()
		{
			return PMID.SpindleSpeedFromGcodeId;
		}

		/// <summary>
		/// Tool getters read the tool-change LED, number, height, diameter and table configuration
		/// as five separate members. Nothing here ties a height or diameter to a particular tool
		/// number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLEDToolChangeID()
		{
			return PMID.LEDToolChangeID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolNumberID()
		{
			return PMID.ToolNumberID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolHeightID()
		{
			return PMID.ToolHeightID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolDiamID()
		{
			return PMID.ToolDiamID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolTableConfigID()
		{
			return PMID.ToolTableConfigID;
		}

		/// <summary>
		/// The pipe diameter group pairs minus and plus buttons with the current value and its
		/// increment value, each a separate member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnPipeDiameterMinusID()
		{
			return PMID.BtnPipeDiameterMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnPipeDiameterPlusID()
		{
			return PMID.BtnPipeDiameterPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPipeDiameterID()
		{
			return PMID.PipeDiameterID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPipeDiameterIncValID()
		{
			return PMID.PipeDiameterIncValID;
		}

		/// <summary>
		/// Move mode and rotate mode have separate button getters rather than one toggle, so a
		/// caller picks the mode by choosing which getter to call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSetMoveModeID()
		{
			return PMID.BtnSetMoveModeID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSetRotateModeID()
		{
			return PMID.BtnSetRotateModeID;
		}
		/// <summary>
		/// The 3D view buttons cover four directions, three named resets besides the plain reset,
		/// and zoom in and out. Each reads its own PMID member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnUp3DID()
		{
			return PMID.BtnUp3DID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnDown3DID()
		{
			return PMID.BtnDown3DID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnLeft3DID()
		{
			return PMID.BtnLeft3DID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnRight3DID()
		{
			return PMID.BtnRight3DID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnReset3DID()
		{
			return PMID.BtnReset3DID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnReset3DRightID()
		{
			return PMID.BtnReset3DRightID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnReset3DForwardID()
		{
			return PMID.BtnReset3DForwardID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnReset3DPerspectiveID()
		{
			return PMID.BtnReset3DPerspectiveID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnZoom3DInID()
		{
			return PMID.BtnZoom3DInID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnZoom3DOutID()
		{
			return PMID.BtnZoom3DOutID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnIncreaseValueID()
		{
			return PMID.BtnIncreaseValueID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnDecreaseValueID()
		{
			return PMID.BtnDecreaseValueID;
		}

		/// <summary>
		/// Macros 1 to 10 each get a separate getter and nothing maps a macro number to its
		/// identifier. Adding an eleventh macro needs both a new PMID member and another getter
		/// written in the same form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro1ID()
		{
			return PMID.BtnExecuteMacro1ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro2ID()
		{
			return PMID.BtnExecuteMacro2ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro3ID()
		{
			return PMID.BtnExecuteMacro3ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro4ID()
		{
			return PMID.BtnExecuteMacro4ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro5ID()
		{
			return PMID.BtnExecuteMacro5ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro6ID()
		{
			return PMID.BtnExecuteMacro6ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro7ID()
		{
			return PMID.BtnExecuteMacro7ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro8ID()
		{
			return PMID.BtnExecuteMacro8ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro9ID()
		{
			return PMID.BtnExecuteMacro9ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnExecuteMacro10ID()
		{
			return PMID.BtnExecuteMacro10ID;
		}

		/// <summary>
		/// The server group starts here, followed by getters for units, connected clients, module
		/// type, warning, error, version, name, config and locale.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnShutdownServerID()
		{
			return PMID.BtnShutdownServerID;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLEDCurrentServerUnitsID()
		{
			return PMID.LEDCurrentServerUnitsID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurSrvClientsConnectedID()
		{
			return PMID.CurSrvClientsConnectedID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentModuleTypeID()
		{
			return PMID.CurrentModuleTypeID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSrvWarningID()
		{
			return PMID.SrvWarningID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSrvErrorID()
		{
			return PMID.SrvErrorID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSrvVersionID()
		{
			return PMID.SrvVersionID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSrvNameID()
		{
			return PMID.SrvNameID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSrvConfigID()
		{
			return PMID.SrvConfigID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServerLocaleID()
		{
			return PMID.ServerLocaleID;
		}

		/// <summary>
		/// The name ends in Id and starts the device group. The device name change getter at the
		/// end of this group also ends in Id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBtnSetDefaultDeviceConfigId()
		{
			return PMID.BtnSetDefaultDeviceConfigId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDevConnStateID()
		{
			return PMID.DevConnStateID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLicenseTypeID()
		{
			return PMID.LicenseTypeID;
		}

		/// <summary>
		/// Activate and deactivate output are separate members, not one toggle like the spindle,
		/// flood and mist buttons above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetActivateOutputID()
		{
			return PMID.ActivateOutputID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeactivateOutputID()
		{
			return PMID.DeactivateOutputID;
		}

		/// <summary>
		/// CurDeviceID and AllDevicesID read separate members, so fetching the collection
		/// identifier does not also return the current device's identifier.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurDeviceID()
		{
			return PMID.CurDeviceID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAllDevicesID()
		{
			return PMID.AllDevicesID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDevNetworkSettingsID()
		{
			return PMID.DevNetworkSettingsID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDevLicenseStateID()
		{
			return PMID.DevLicenseStateID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChangeDeviceNameId()
		{
			return PMID.ChangeDeviceNameId;
		}

		/// <summary>
		/// Twelve plasma getters follow as six Minus/Plus pairs, always with Minus first: cutting
		/// feed, probe feed, pierce height, pierce delay, cutting height and smart burn height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnCuttingFeedMinusID()
		{
			return PMID.PlasmaBtnCuttingFeedMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnCuttingFeedPlusID()
		{
			return PMID.PlasmaBtnCuttingFeedPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnProbeFeedMinusID()
		{
			return PMID.PlasmaBtnProbeFeedMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnProbeFeedPlusID()
		{
			return PMID.PlasmaBtnProbeFeedPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnPierceHeightMinusID()
		{
			return PMID.PlasmaBtnPierceHeightMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnPierceHeightPlusID()
		{
			return PMID.PlasmaBtnPierceHeightPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnPierceDelayMinusID()
		{
			return PMID.PlasmaBtnPierceDelayMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnPierceDelayPlusID()
		{
			return PMID.PlasmaBtnPierceDelayPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnCuttingHeightMinusID()
		{
			return PMID.PlasmaBtnCuttingHeightMinusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnCuttingHeightPlusID()
		{
			return PMID.PlasmaBtnCuttingHeightPlusID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnSmartBurnHeightMinusID()
		{
			return PMID.PlasmaBtnSmartBurnHeightMinusID;
		}

		/// <summary>
		/// Last getter in the file. A new PMID identifier needs its own getter in the same form,
		/// with NoInlining and an object return type, to match the rest.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPlasmaBtnSmartBurnHeightPlusID()
		{
			return PMID.PlasmaBtnSmartBurnHeightPlusID;
		}
	}
}
