/*
 * Same construction order as the cut-parameters tab: PrepareView, then InitializeComponent, then
 * the application's resources.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.Runtime.CompilerServices;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Логика взаимодействия для mMoveParamsView.xaml
    /// </summary>
    public partial class mMoveParamsView : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public mMoveParamsView()
        {
            // Runs before InitializeComponent, so no XAML content exists yet.
            PrepareView(this);
            InitializeComponent();
            Resources = Application.Current.Resources;
        }
    }
}
