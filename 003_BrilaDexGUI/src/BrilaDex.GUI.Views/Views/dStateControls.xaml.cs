using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Shared.Common.Model;
using BrilaDex.GUI.Shared.Enums;
using BrilaDex.GUI.Shared.Model;
using BrilaDex.GUI.Shared.Model.GCode;
using BrilaDex.GUI.Shared.Model.GCode.Parsing;
using BrilaDex.GUI.Shared.Model.Shape.GCode;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Input;
using System.Windows.Threading;
using System.Windows.Controls.Input.Resources;
using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for dStateControls.xaml
    /// </summary>
    public partial class dStateControls : UserControl
    {
        public dStateControls()
        {
            InitializeComponent();
        }
    }
}
