using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : ViewModelBase
    {
    }

}
