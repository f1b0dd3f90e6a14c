using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Shared;
using System.ServiceModel;


using System.Media;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {


        #region Font Colors in Controls

        public string DisabledFontColorHex
        {
            get
            {
                return HDIDFBMEGOOPDOLPHPHPKFJGHOMHGJCFEIIO;
            }
            set
            {
                if (this.HDIDFBMEGOOPDOLPHPHPKFJGHOMHGJCFEIIO == value)
                {
                    return;
                }

                this.HDIDFBMEGOOPDOLPHPHPKFJGHOMHGJCFEIIO = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    DisabledFontColor = temp_color;
                }
                RaisePropertyChanged("DisabledFontColorHex");
            }
        }

        public Color DisabledFontColor
        {
            get
            {
                return FLNPKPHCIOGBCHJMBIMDKLKMKBOBANBLDOOP;
            }
            set
            {
                if (this.FLNPKPHCIOGBCHJMBIMDKLKMKBOBANBLDOOP.Equals(value))
                {
                    return;
                }

                this.FLNPKPHCIOGBCHJMBIMDKLKMKBOBANBLDOOP = value;
                DisabledFontColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                NotifyColorHasChanged("DisabledFontColor");
                RaisePropertyChanged("DisabledFontColor");
            }
        }

        public string AxisFontColorHex
        {
            get
            {
                return CNNGANMMEGGLGJKDBDPNGJFDBOHAHADPPLMD;
            }
            set
            {
                if (this.CNNGANMMEGGLGJKDBDPNGJFDBOHAHADPPLMD == value)
                {
                    return;
                }
                this.CNNGANMMEGGLGJKDBDPNGJFDBOHAHADPPLMD = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    AxisFontColor = temp_color;
                }
                RaisePropertyChanged("AxisFontColorHex");
            }
        }

        public Color AxisFontColor
        {
            get
            {
                return AHJFLMPEPMAFIKOPPHMPNHJDGGOFJDEDDDEJ;
            }
            set
            {
                if (this.AHJFLMPEPMAFIKOPPHMPNHJDGGOFJDEDDDEJ.Equals(value))
                {
                    return;
                }

                this.AHJFLMPEPMAFIKOPPHMPNHJDGGOFJDEDDDEJ = value;
                AxisFontColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                NotifyColorHasChanged("AxisFontColor");
                RaisePropertyChanged("AxisFontColor");
            }
        }

        public string AxisDisabledFontColorHex
        {
            get
            {
                return FPFPIALOKPKKMPAKBCAPCDPOPKNDELOIMGBK;
            }
            set
            {
                if (this.FPFPIALOKPKKMPAKBCAPCDPOPKNDELOIMGBK == value)
                {
                    return;
                }

                this.FPFPIALOKPKKMPAKBCAPCDPOPKNDELOIMGBK = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    AxisDisabledFontColor = temp_color;
                }
                RaisePropertyChanged("AxisDisabledFontColorHex");
            }
        }

        public Color AxisDisabledFontColor
        {
            get
            {
                return HHHMGAOKFEFLLJGPLABCELHKHNPILIOKGMJB;
            }
            set
            {
                if (this.HHHMGAOKFEFLLJGPLABCELHKHNPILIOKGMJB.Equals(value))
                {
                    return;
                }

                this.HHHMGAOKFEFLLJGPLABCELHKHNPILIOKGMJB = value;
                AxisDisabledFontColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                NotifyColorHasChanged("AxisDisabledFontColor");
                RaisePropertyChanged("AxisDisabledFontColor");
            }
        }

        public string AxisReadonlyFontColorHex
        {
            get
            {
                return ODOPBGDJLHMHDLGCGCOMCNJJFNPGDHOKLHCH;
            }
            set
            {
                if (this.ODOPBGDJLHMHDLGCGCOMCNJJFNPGDHOKLHCH == value)
                {
                    return;
                }

                this.ODOPBGDJLHMHDLGCGCOMCNJJFNPGDHOKLHCH = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    AxisReadonlyFontColor = temp_color;
                }
                RaisePropertyChanged("AxisReadonlyFontColorHex");
            }
        }

        public Color AxisReadonlyFontColor
        {
            get
            {
                return INGFIFJEHEIIAEBHMMJDLIAHKLGJHFGBALHG;
            }
            set
            {
                if (this.INGFIFJEHEIIAEBHMMJDLIAHKLGJHFGBALHG.Equals(value))
                {
                    return;
                }

                this.INGFIFJEHEIIAEBHMMJDLIAHKLGJHFGBALHG = value;
                AxisReadonlyFontColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                NotifyColorHasChanged("AxisReadonlyFontColor");
                RaisePropertyChanged("AxisReadonlyFontColor");
            }
        }

        #endregion

        #region TabControl Colors

        public string TabControlHeaderMouseOverColorHex
        {
            get
            {
                return ILOAPLFHCNKPHACODGBMLEAEODFKGKJGIONJ;
            }
            set
            {
                if (this.ILOAPLFHCNKPHACODGBMLEAEODFKGKJGIONJ == value)
                {
                    return;
                }
                this.ILOAPLFHCNKPHACODGBMLEAEODFKGKJGIONJ = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    TabControlHeaderMouseOverColor = temp_color;
                }
                RaisePropertyChanged("TabControlHeaderMouseOverColorHex");
            }
        }

        public Color TabControlHeaderMouseOverColor
        {
            get
            {
                return AJHJPPFIBPINBGFPAKLDFLJGJOIEOILHHEOP;
            }
            set
            {
                if (this.AJHJPPFIBPINBGFPAKLDFLJGJOIEOILHHEOP.Equals(value))
                {
                    return;
                }

                this.AJHJPPFIBPINBGFPAKLDFLJGJOIEOILHHEOP = value;
                TabControlHeaderMouseOverColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                NotifyColorHasChanged("TabControlHeaderMouseOverColor");
                RaisePropertyChanged("TabControlHeaderMouseOverColor");
            }
        }


        public string TabControlHeaderColorHex
        {
            get
            {
                return INOKLIIIICPAEGEMGLOHLEJIINGOIPIOAHCE;
            }
            set
            {
                if (this.INOKLIIIICPAEGEMGLOHLEJIINGOIPIOAHCE == value)
                {
                    return;
                }

                this.INOKLIIIICPAEGEMGLOHLEJIINGOIPIOAHCE = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    TabControlHeaderColor = temp_color;
                }
                RaisePropertyChanged("TabControlHeaderColorHex");
            }
        }

        public Color TabControlHeaderColor
        {
            get
            {
                return MPHKANHDILICMDCPHONHFAKLNKAMLIPELPNH;
            }
            set
            {
                if (this.MPHKANHDILICMDCPHONHFAKLNKAMLIPELPNH.Equals(value))
                {
                    return;
                }

                this.MPHKANHDILICMDCPHONHFAKLNKAMLIPELPNH = value;
                TabControlHeaderColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                NotifyColorHasChanged("TabControlHeaderColor");
                RaisePropertyChanged("TabControlHeaderColor");
            }
        }

        #endregion

        public ICommand WindowLoadedCommand
        {
            get { return MMFOCHBFDMIKJIAGFEKFGPCLHMLHKJHAABJJ; }
            private set { MMFOCHBFDMIKJIAGFEKFGPCLHMLHKJHAABJJ = value; }
        }

        public ICommand WindowClosingCommand
        {
            get { return PAEBMGLALDCGBMKHCEOEIPFCBBJENBENBLCK; }
            private set { PAEBMGLALDCGBMKHCEOEIPFCBBJENBENBLCK = value; }
        }

        public ICommand SaveColorsToFileCommand
        {
            get { return HAEHHBPEFOIEDCFFPMFIOJGGEMBCOANLFKDG; }
            private set { HAEHHBPEFOIEDCFFPMFIOJGGEMBCOANLFKDG = value; }
        }

        public ICommand LoadColorsFromFileCommand
        {
            get { return PINMABNJJMNPCIPGDKABMHDMPFHJOOJIOBIL; }
            private set { PINMABNJJMNPCIPGDKABMHDMPFHJOOJIOBIL = value; }
        }


        private void OnWindowLoaded(System.Windows.RoutedEventArgs routedEventArgs)
        {
            this.KNONBIJKGOIDOGNDJOCODECCHODBIIJIEENF.ChildWindowOpened = true;
            this.KNONBIJKGOIDOGNDJOCODECCHODBIIJIEENF.ControlInput = true;
        }

        private void OnWindowClosing()
        {
            this.KNONBIJKGOIDOGNDJOCODECCHODBIIJIEENF.ChildWindowOpened = false;
            this.KNONBIJKGOIDOGNDJOCODECCHODBIIJIEENF.ControlInput = false;
        }
    }
}
