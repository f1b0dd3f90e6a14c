using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The pressed state of the zero buttons X..U that the axis views show, as BtnZeroVState/BtnZeroWState give it
    /// for V and W (the zero actions raise all properties, so the buttons follow).
    /// </summary>
    public partial class AxisControlViewModel
    {
        public bool BtnZeroXState { get => _pmControlsService.IsActive(PMID.BtnZeroXID); set => RaisePropertyChanged(nameof(BtnZeroXState)); }
        public bool BtnZeroYState { get => _pmControlsService.IsActive(PMID.BtnZeroYID); set => RaisePropertyChanged(nameof(BtnZeroYState)); }
        public bool BtnZeroZState { get => _pmControlsService.IsActive(PMID.BtnZeroZID); set => RaisePropertyChanged(nameof(BtnZeroZState)); }
        public bool BtnZeroAState { get => _pmControlsService.IsActive(PMID.BtnZeroAID); set => RaisePropertyChanged(nameof(BtnZeroAState)); }
        public bool BtnZeroBState { get => _pmControlsService.IsActive(PMID.BtnZeroBID); set => RaisePropertyChanged(nameof(BtnZeroBState)); }
        public bool BtnZeroCState { get => _pmControlsService.IsActive(PMID.BtnZeroCID); set => RaisePropertyChanged(nameof(BtnZeroCState)); }
        public bool BtnZeroUState { get => _pmControlsService.IsActive(PMID.BtnZeroUID); set => RaisePropertyChanged(nameof(BtnZeroUState)); }
    }
}
