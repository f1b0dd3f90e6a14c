#pragma warning disable 1591

namespace BrilaDex.Plugins.Pendant.Views
{
    /// <summary>
    /// Interaction logic for ucWHB04B.xaml
    /// </summary>
    public partial class ucWHB04B : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// ucWHB04B
        /// </summary>
        public ucWHB04B()
        {
            // Builds the visual tree from ucWHB04B.xaml; without it the control stays empty.
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 1591
