using System.Windows.Controls;
using System.Windows;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Views
{
	/// <summary>
	/// Interaction logic for MAxesXYZAView.xaml
	/// </summary>
    public partial class mAxesXYZAView : UserControl
    {
        /// <summary>
        /// Constructor to initialize the mAxesXYZAView
        /// </summary>
		public mAxesXYZAView()
		{
			// Loads the companion XAML; named elements defined there are null until this call
			// returns.
			this.InitializeComponent();
        }
    }
}
