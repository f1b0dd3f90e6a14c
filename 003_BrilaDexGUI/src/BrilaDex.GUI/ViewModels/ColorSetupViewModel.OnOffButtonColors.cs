using GalaSoft.MvvmLight;
using System.Runtime.CompilerServices;
using System.Windows.Media;


namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region Properties and Fields

        #region Hex Strings

        public string BtnOnOffReleasedMouseOverBackgroundColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return KGAHMICOPNFAIBGMJAAJMCJLJOFCFLKAPAGF; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (KGAHMICOPNFAIBGMJAAJMCJLJOFCFLKAPAGF == value) return; KGAHMICOPNFAIBGMJAAJMCJLJOFCFLKAPAGF = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedMouseOverBackgroundColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedMouseOverBackgroundColorHex)); }
        }
        public string BtnOnOffReleasedBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return NNEJCHKPKBIDBEFKLIKICCGGNJFPCDBNGGMO; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (NNEJCHKPKBIDBEFKLIKICCGGNJFPCDBNGGMO == value) return; NNEJCHKPKBIDBEFKLIKICCGGNJFPCDBNGGMO = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedBorderColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedBorderColorHex)); }
        }

        public string BtnOnOffPressedDisabledBackgroundColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return EHFKIGDPEEGMDPHGDENINOOFMEHNHFNJMOHN; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (EHFKIGDPEEGMDPHGDENINOOFMEHNHFNJMOHN == value) return; EHFKIGDPEEGMDPHGDENINOOFMEHNHFNJMOHN = value; if (HexStringToColor(value, out Color color)) { BtnOnOffPressedDisabledBackgroundColor = color; } RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBackgroundColorHex)); }
        }
        public string BtnOnOffPressedDisabledBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HEPEEOMPEEIOIDDOELDHMNJAFDIDMECHADPF; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (HEPEEOMPEEIOIDDOELDHMNJAFDIDMECHADPF == value) return; HEPEEOMPEEIOIDDOELDHMNJAFDIDMECHADPF = value; if (HexStringToColor(value, out Color color)) { BtnOnOffPressedDisabledBorderColor = color; } RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBorderColorHex)); }
        }

        public string BtnOnOffReleasedDisabledBackgroundColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CDDNLOHGOOCHFFICMBNKAMOMMGMEJLBJFFHE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (CDDNLOHGOOCHFFICMBNKAMOMMGMEJLBJFFHE == value) return; CDDNLOHGOOCHFFICMBNKAMOMMGMEJLBJFFHE = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedDisabledBackgroundColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBackgroundColorHex)); }
        }
        public string BtnOnOffReleasedDisabledBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return EOOICLICNNLFHKJDGCLPKOGLILMNJEGMOLJB; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (EOOICLICNNLFHKJDGCLPKOGLILMNJEGMOLJB == value) return; EOOICLICNNLFHKJDGCLPKOGLILMNJEGMOLJB = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedDisabledBorderColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBorderColorHex)); }
        }

        #endregion // Hex Strings

        #region Colors

        public Color BtnOnOffReleasedBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return NLDNKEFEEHIPICEABDGLDKPCOIJOHCNOIAJH; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (NLDNKEFEEHIPICEABDGLDKPCOIJOHCNOIAJH == value) return; NLDNKEFEEHIPICEABDGLDKPCOIJOHCNOIAJH = value; BtnOnOffReleasedBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedBackgroundColor)); }
        }

        public Color BtnOnOffReleasedMouseOverBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return NJECFHOIALECKJMPPPJHOFICMHEKDJCGCDAO; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (NJECFHOIALECKJMPPPJHOFICMHEKDJCGCDAO == value) return; NJECFHOIALECKJMPPPJHOFICMHEKDJCGCDAO = value; BtnOnOffReleasedMouseOverBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedMouseOverBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedMouseOverBackgroundColor)); }
        }

        public Color BtnOnOffReleasedBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return MOCODDMALJDHBDDFCJBDAMFHIMLDACMOBOAE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (MOCODDMALJDHBDDFCJBDAMFHIMLDACMOBOAE == value) return; MOCODDMALJDHBDDFCJBDAMFHIMLDACMOBOAE = value; BtnOnOffReleasedBorderColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedBorderColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedBorderColor)); }
        }


        public Color BtnOnOffPressedDisabledBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return EIFHACCKJIOAOLHDBCIDJJCOCCCMGPHDOMHC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (EIFHACCKJIOAOLHDBCIDJJCOCCCMGPHDOMHC == value) return; EIFHACCKJIOAOLHDBCIDJJCOCCCMGPHDOMHC = value; BtnOnOffPressedDisabledBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffPressedDisabledBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBackgroundColor)); }
        }


        public Color BtnOnOffPressedDisabledBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GCNBFJDNJJBEALNLMDJMOBNHAIENEGLADOMC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (GCNBFJDNJJBEALNLMDJMOBNHAIENEGLADOMC == value) return; GCNBFJDNJJBEALNLMDJMOBNHAIENEGLADOMC = value; BtnOnOffPressedDisabledBorderColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffPressedDisabledBorderColor)); RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBorderColor)); }
        }


        public Color BtnOnOffReleasedDisabledBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AGGIIMHDEKFHECNCCCHMGMBMGBKBGAGOCEMJ; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (AGGIIMHDEKFHECNCCCHMGMBMGBKBGAGOCEMJ == value) return; AGGIIMHDEKFHECNCCCHMGMBMGBKBGAGOCEMJ = value; BtnOnOffReleasedDisabledBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedDisabledBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBackgroundColor)); }
        }

        public Color BtnOnOffReleasedDisabledBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AFPGMFIIKABNCAJNKCEFLBOCLKMPJJIABFMM; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (AFPGMFIIKABNCAJNKCEFLBOCLKMPJJIABFMM == value) return; AFPGMFIIKABNCAJNKCEFLBOCLKMPJJIABFMM = value; BtnOnOffReleasedDisabledBorderColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedDisabledBorderColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBorderColor)); }
        }

        #endregion // Colors

        #endregion // Properties and Fields
    }
}
