using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region Public Properties

        public string BtnOnOffIconOffColorHex
        {
            get { return EIPPCFHCJHAKMEEGHFDPJPDPAHLDDOKBBJMP; }

            set
            {
                if (EIPPCFHCJHAKMEEGHFDPJPDPAHLDDOKBBJMP == value)
                {
                    return;
                }
                EIPPCFHCJHAKMEEGHFDPJPDPAHLDDOKBBJMP = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnOnOffIconOffColor);
                    return;
                }
                BtnOnOffIconOffColor = color;
                RaisePropertyChanged(() => BtnOnOffIconOffColor);
            }
        }

        public Color BtnOnOffIconOffColor
        {
            get { return BKGBHGPLLNIOBBCNLAGEEOBBNHBBOGGHOJPD; }

            set
            {
                if (BKGBHGPLLNIOBBCNLAGEEOBBNHBBOGGHOJPD == value)
                {
                    return;
                }
                BKGBHGPLLNIOBBCNLAGEEOBBNHBBOGGHOJPD = value;
                BtnOnOffIconOffColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN("BtnOnOffIconOffColor");
                RaisePropertyChanged(() => BtnOnOffIconOffColor);
            }
        }

        public string BtnOnOffIconOnColorHex
        {
            get { return BNJNAPHDPJKNBFBOKJCIEOIPKMFCJLHPNEDM; }

            set
            {
                if (BNJNAPHDPJKNBFBOKJCIEOIPKMFCJLHPNEDM == value)
                {
                    return;
                }
                BNJNAPHDPJKNBFBOKJCIEOIPKMFCJLHPNEDM = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnOnOffIconOnColor);
                    return;
                }
                BtnOnOffIconOnColor = color;
                RaisePropertyChanged(() => BtnOnOffIconOnColor);
            }
        }

        public Color BtnOnOffIconOnColor
        {
            get { return CHIOAGDIMHKIKOIPNHMGIHHIEBHBMDLHHLOB; }

            set
            {
                if (CHIOAGDIMHKIKOIPNHMGIHHIEBHBMDLHHLOB == value)
                {
                    return;
                }
                CHIOAGDIMHKIKOIPNHMGIHHIEBHBMDLHHLOB = value;
                BtnOnOffIconOnColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN("BtnOnOffIconOnColor");
                RaisePropertyChanged(() => BtnOnOffIconOnColor);
            }
        }

        public string BtnStopPressedBackgroundColorHex
        {
            get { return KAPIFLIEODIDLCKANPGOPNCNCNGCKGBALOOM; }

            set
            {
                if (KAPIFLIEODIDLCKANPGOPNCNCNGCKGBALOOM == value)
                {
                    return;
                }
                KAPIFLIEODIDLCKANPGOPNCNCNGCKGBALOOM = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopPressedBackgroundColor);
                    return;
                }
                BtnStopPressedBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopPressedBackgroundColor);
            }
        }

        public Color BtnStopPressedBackgroundColor
        {
            get { return FEMDHKNAKPEEPKIIHOMPHIKGGOKBJIEIMNCH; }

            set
            {
                if (FEMDHKNAKPEEPKIIHOMPHIKGGOKBJIEIMNCH == value)
                {
                    return;
                }
                FEMDHKNAKPEEPKIIHOMPHIKGGOKBJIEIMNCH = value;
                BtnStopPressedBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN("BtnStopPressedBackgroundColor");
                RaisePropertyChanged(() => BtnStopPressedBackgroundColor);
            }
        }

        public string BtnStopPressedMouseOverBackgroundColorHex
        {
            get { return BOHILJHOPBKCMPDNJMPHPCNEIMMAPEAADKLP; }

            set
            {
                if (BOHILJHOPBKCMPDNJMPHPCNEIMMAPEAADKLP == value)
                {
                    return;
                }
                BOHILJHOPBKCMPDNJMPHPCNEIMMAPEAADKLP = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopPressedMouseOverBackgroundColor);
                    return;
                }
                BtnStopPressedMouseOverBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopPressedMouseOverBackgroundColor);
            }
        }

        public Color BtnStopPressedMouseOverBackgroundColor
        {
            get { return NKOGAPHCBMIGJOEEHNKHBNANJOEFKGJEGCEC; }

            set
            {
                if (NKOGAPHCBMIGJOEEHNKHBNANJOEFKGJEGCEC == value)
                {
                    return;
                }
                NKOGAPHCBMIGJOEEHNKHBNANJOEFKGJEGCEC = value;
                BtnStopPressedMouseOverBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN("BtnStopPressedMouseOverBackgroundColor");
                RaisePropertyChanged(() => BtnStopPressedMouseOverBackgroundColor);
            }
        }

        public string BtnStopPressedBorderColorHex
        {
            get { return BMLILLGABFMGFDFFMDLHAGAGFPLPCMGPEOBO; }

            set
            {
                if (BMLILLGABFMGFDFFMDLHAGAGFPLPCMGPEOBO == value)
                {
                    return;
                }
                BMLILLGABFMGFDFFMDLHAGAGFPLPCMGPEOBO = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopPressedBorderColor);
                    return;
                }
                BtnStopPressedBorderColor = color;
                RaisePropertyChanged(() => BtnStopPressedBorderColor);
            }
        }

        public Color BtnStopPressedBorderColor
        {
            get { return JHIMPCMDPGINHAHHIMDKDIALJBBNONIHNNAM; }

            set
            {
                if (JHIMPCMDPGINHAHHIMDKDIALJBBNONIHNNAM == value)
                {
                    return;
                }
                JHIMPCMDPGINHAHHIMDKDIALJBBNONIHNNAM = value;
                BtnStopPressedBorderColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN("BtnStopPressedBorderColor");
                RaisePropertyChanged(() => BtnStopPressedBorderColor);
            }
        }

        public string BtnStopReleasedBackgroundColorHex
        {
            get { return GKJLMIPCNICMOPGPCEMCEFOPEGLLLBJEJAKF; }

            set
            {
                if (GKJLMIPCNICMOPGPCEMCEFOPEGLLLBJEJAKF == value)
                {
                    return;
                }
                GKJLMIPCNICMOPGPCEMCEFOPEGLLLBJEJAKF = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopReleasedBackgroundColor);
                    return;
                }
                BtnStopReleasedBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopReleasedBackgroundColor);
            }
        }

        public Color BtnStopReleasedBackgroundColor
        {
            get { return KAMPBMMDCIMOKCGNKOPHGODEEBLNBGJBAIKB; }

            set
            {
                if (KAMPBMMDCIMOKCGNKOPHGODEEBLNBGJBAIKB == value)
                {
                    return;
                }
                KAMPBMMDCIMOKCGNKOPHGODEEBLNBGJBAIKB = value;
                BtnStopReleasedBackgroundColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value);
                GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN("BtnStopReleasedBackgroundColor");
                RaisePropertyChanged(() => BtnStopReleasedBackgroundColor);
            }
        }

        public string BtnStopReleasedMouseOverBackgroundColorHex
        {
            get { return MABPJDCDIOPGPMLHAPBAEOCAJMFNGGABKFJM; }

            set
            {
                if (MABPJDCDIOPGPMLHAPBAEOCAJMFNGGABKFJM == value)
                {
                    return;
                }
                MABPJDCDIOPGPMLHAPBAEOCAJMFNGGABKFJM = value;

                Color color = default(Color);
                if (!NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopReleasedMouseOverBackgroundColor);
                    return;
                }
                BtnStopReleasedMouseOverBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopReleasedMouseOverBackgroundColor);
            }
        }
        #endregion
    }
}
