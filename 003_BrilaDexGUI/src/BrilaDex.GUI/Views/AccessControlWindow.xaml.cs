namespace BrilaDex.GUI.Views
{
    /// <summary>
    ///     Interaction logic for AccessControlWindow.xaml
    /// </summary>
    public partial class AccessControlWindow
    {
        public AccessControlWindow()
        {
            // Loads the XAML layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
