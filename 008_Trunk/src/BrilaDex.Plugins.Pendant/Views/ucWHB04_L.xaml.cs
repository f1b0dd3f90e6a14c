#pragma warning disable 1591

namespace BrilaDex.Plugins.Pendant.Views
{
    /// <summary>
    /// Interaction logic for ucWHB04_L.xaml
    /// </summary>
    public partial class ucWHB04_L : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// ucWHB04L
        /// </summary>
        public ucWHB04_L()
        {
            // Loads ucWHB04_L.xaml; without this call, named elements stay null and nothing
            // renders.
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 1591
