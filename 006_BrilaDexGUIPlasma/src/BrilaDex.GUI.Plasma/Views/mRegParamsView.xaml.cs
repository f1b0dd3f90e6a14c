/*
 * Constructs the view by calling PrepareView before loading its XAML layout once.
 */
namespace BrilaDex.GUI.Plasma.Views {
    
    public partial class mRegParamsView {
        
        public mRegParamsView() {
            PrepareView(this);
            InitializeComponent();
        }
    }
}
