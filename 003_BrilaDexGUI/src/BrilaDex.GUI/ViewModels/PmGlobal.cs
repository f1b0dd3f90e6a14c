using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The services of the IoC container, for view models that reach them statically.
    /// </summary>
    public static class PmGlobal
    {
        public static PmControls PmControls => SimpleIoc.Default.GetInstance<PmControls>();
    }

    /// <summary>
    /// Name of the method that logs.
    /// </summary>
    public static class Management
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethodName() => new StackFrame(1).GetMethod().Name;
    }

    /// <summary>
    /// Name of the property an expression reads, for RaisePropertyChanged.
    /// </summary>
    public static class MethodHelper
    {
        public static string GetMethodName<T>(Expression<Func<T>> expression) => ((MemberExpression)expression.Body).Member.Name;
    }

    /// <summary>
    /// Messages of the view models' guards.
    /// </summary>
    public static class PmConstants
    {
        public const string CAN_NOT_ALTER_1 = "Can not alter {0}.";
        public const string HAS_BEEN_ALREADY_INITIALIZED_VM = "the view model has been already initialized";
    }

    /// <summary>
    /// Names of the properties the view models raise.
    /// </summary>
    public static class PropertyNames
    {
        public const string PluginsInfo = "PluginsInfo";
        public const string LedGreenOffColor = "LedGreenOffColor";
        public const string LedGreenOffColorHex = "LedGreenOffColorHex";
        public const string GreenGlowEffectColor = "GreenGlowEffectColor";
        public const string GreenGlowEffectColorHex = "GreenGlowEffectColorHex";
        public const string LedRedColor = "LedRedColor";
        public const string LedRedColorHex = "LedRedColorHex";
        public const string LedYellowColor = "LedYellowColor";
        public const string LedYellowColorHex = "LedYellowColorHex";
        public const string LedYellowBorderColor = "LedYellowBorderColor";
        public const string LedYellowBorderColorHex = "LedYellowBorderColorHex";
        public const string LedYellowOffColor = "LedYellowOffColor";
        public const string LedYellowOffColorHex = "LedYellowOffColorHex";
        public const string YellowGlowEffectColor = "YellowGlowEffectColor";
        public const string YellowGlowEffectColorHex = "YellowGlowEffectColorHex";
    }

    public partial class AccessControlViewModel
    {
        public static AccessControlViewModel Instance => SimpleIoc.Default.GetInstance<AccessControlViewModel>();

        /// <summary>
        /// The server answered an access-control request: the buttons follow the new access level.
        /// </summary>
        public void Refresh()
        {
            RaisePropertyChanged(nameof(ClientReadonly));
            RaisePropertyChanged(nameof(PassRequired));
            RaisePropertyChanged(nameof(BtnChangePwdIsEnabled));
        }
    }

    public partial class ClientVisualState
    {
        public static ClientVisualState Instance => SimpleIoc.Default.GetInstance<ClientVisualState>();
    }
}

namespace BrilaDex.GUI.Core
{
    public partial class PmControls
    {
        public static PmControls Instance => SimpleIoc.Default.GetInstance<PmControls>();

        public BrilaDex.GUI.ViewModels.ClientVisualState ClientVisualState => SimpleIoc.Default.GetInstance<BrilaDex.GUI.ViewModels.ClientVisualState>();

        /// <summary>
        /// The server's access flags for the loaded session (read-only, password required).
        /// </summary>
        public PMFileInfo GetFileInfo() => new PMFileInfo((PMFileGeneralFlags)AccessLevel.Status);
    }

    /// <summary>
    /// Access flags the server reports; the values of LoginState.
    /// </summary>
    [Flags]
    public enum PMFileGeneralFlags
    {
        None = 0,
        ReadOnly = 1,
        PassRequired = 2
    }

    public class PMFileInfo
    {
        public PMFileInfo(PMFileGeneralFlags flags)
        {
            Flags = flags;
        }

        public PMFileGeneralFlags Flags { get; }
    }

    public partial class KeyboardManager
    {
        public static KeyboardManager Instance => SimpleIoc.Default.GetInstance<KeyboardManager>();
    }
}
