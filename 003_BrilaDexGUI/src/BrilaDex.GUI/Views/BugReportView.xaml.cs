using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// The bug report window (DataContext: BugReportViewModel): the user's address and text; Send writes the report.
    /// </summary>
    public partial class BugReportView : Window
    {
        public BugReportView()
        {
            InitializeComponent();
        }
    }
}
