/*
 * Builds the tab by loading its XAML layout, then replacing its resources with the
 * application-wide resource dictionary.
 */
namespace BrilaDex.GUI.Plasma.Views {
    
    public partial class mCuttingScreenTab {
        
        public mCuttingScreenTab() {
            PrepareView(this);
            InitializeComponent();
            this.Resources = System.Windows.Application.Current.Resources;
        }
    }
}
