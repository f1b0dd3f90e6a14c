using System.Runtime.CompilerServices;
using System.Windows;
using BrilaDex.GUI.Plasma.ViewModels;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// PrepareView(this), which the parameter views call before they load their XAML: the module's view models
    /// (PlasmaViewModelLocator) are registered before the view binds to them.
    /// </summary>
    internal static class ViewPreparation
    {
        internal static void Prepare(FrameworkElement view)
        {
            RuntimeHelpers.RunClassConstructor(typeof(PlasmaViewModelLocator).TypeHandle);
        }
    }

    public partial class mCutParamsTab
    {
        private static void PrepareView(FrameworkElement view) => ViewPreparation.Prepare(view);
    }

    public partial class mMoveParamsView
    {
        private static void PrepareView(FrameworkElement view) => ViewPreparation.Prepare(view);
    }

    public partial class mCuttingScreenTab
    {
        private static void PrepareView(FrameworkElement view) => ViewPreparation.Prepare(view);
    }

    public partial class mRegParamsView
    {
        private static void PrepareView(FrameworkElement view) => ViewPreparation.Prepare(view);
    }
}
