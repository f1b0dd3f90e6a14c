using BrilaDex.GUI.Shared;
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stSpindleAnalog.xaml
    /// </summary>
    public partial class stSpindleAnalog : UserControl
    {
        public stSpindleAnalog()
        {
            // InitializeComponent loads this control's XAML and creates its named elements, so any
            // constructor code that uses those elements must follow this call.
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for stSpindleDiscrete.xaml
    /// </summary>
    public partial class stSpindleDiscrete : UserControl
    {
        public stSpindleDiscrete()
        {
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for stSpindleGeneral.xaml
    /// </summary>
    public partial class stSpindleGeneral : UserControl
    {
        public stSpindleGeneral()
        {
            this.InitializeComponent();
        }
    }
}
