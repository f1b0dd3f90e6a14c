using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        public Color BtnStopReleasedMouseOverBackgroundColor
        {
            get { return IGMEOLBGEFCFKDBGKFFOAFANCKKOGDFBPPHO; }
            set
            {
                if (IGMEOLBGEFCFKDBGKFFOAFANCKKOGDFBPPHO == value) return;
                IGMEOLBGEFCFKDBGKFFOAFANCKKOGDFBPPHO = value;
                BtnStopReleasedMouseOverBackgroundColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedMouseOverBackgroundColor");
                RaisePropertyChanged("BtnStopReleasedMouseOverBackgroundColor");
            }
        }

        public string BtnStopReleasedBorderColorHex
        {
            get { return OEAJABNHGHFELCJNAKNHOMMJNDECBHIGJOIN; }
            set
            {
                if (OEAJABNHGHFELCJNAKNHOMMJNDECBHIGJOIN == value) return;
                OEAJABNHGHFELCJNAKNHOMMJNDECBHIGJOIN = value;

                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    isValid = false;
                }

                if (isValid)
                {
                    BtnStopReleasedBorderColor = tempColor;
                }
                RaisePropertyChanged("BtnStopReleasedBorderColorHex");
            }
        }

        public Color BtnStopReleasedBorderColor
        {
            get { return LPOKLLHJLLDPCBFIMCGKCOPNBNCKCMNMAKJE; }
            set
            {
                if (LPOKLLHJLLDPCBFIMCGKCOPNBNCKCMNMAKJE == value) return;
                LPOKLLHJLLDPCBFIMCGKCOPNBNCKCMNMAKJE = value;
                BtnStopReleasedBorderColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedBorderColor");
                RaisePropertyChanged("BtnStopReleasedBorderColor");
            }
        }

        public string BtnStopPressedDisabledBackgroundColorHex
        {
            get { return PELNHMAHJGLELAJACDFPPEDCBNKFLPJEGGHP; }
            set
            {
                if (PELNHMAHJGLELAJACDFPPEDCBNKFLPJEGGHP == value) return;
                PELNHMAHJGLELAJACDFPPEDCBNKFLPJEGGHP = value;

                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    isValid = false;
                }

                if (isValid)
                {
                    BtnStopPressedDisabledBackgroundColor = tempColor;
                }
                RaisePropertyChanged("BtnStopPressedDisabledBackgroundColorHex");
            }
        }

        public Color BtnStopPressedDisabledBackgroundColor
        {
            get { return DDDILOKJLDEKLNBNCMBPEAOEEFLFOKKJEJJM; }
            set
            {
                if (DDDILOKJLDEKLNBNCMBPEAOEEFLFOKKJEJJM == value) return;
                DDDILOKJLDEKLNBNCMBPEAOEEFLFOKKJEJJM = value;
                BtnStopPressedDisabledBackgroundColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopPressedDisabledBackgroundColor");
                RaisePropertyChanged("BtnStopPressedDisabledBackgroundColor");
            }
        }

        public string BtnStopPressedDisabledBorderColorHex
        {
            get { return MFDADCCIMAOIBBNOOKFPLBEDNDDFDALPOJIM; }
            set
            {
                if (MFDADCCIMAOIBBNOOKFPLBEDNDDFDALPOJIM == value) return;
                MFDADCCIMAOIBBNOOKFPLBEDNDDFDALPOJIM = value;

                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    isValid = false;
                }

                if (isValid)
                {
                    BtnStopPressedDisabledBorderColor = tempColor;
                }
                RaisePropertyChanged("BtnStopPressedDisabledBorderColorHex");
            }
        }

        public Color BtnStopPressedDisabledBorderColor
        {
            get { return KNFPCCKLBGMNJMKLHOOJEIABILDKAEPMKOEA; }
            set
            {
                if (KNFPCCKLBGMNJMKLHOOJEIABILDKAEPMKOEA == value) return;
                KNFPCCKLBGMNJMKLHOOJEIABILDKAEPMKOEA = value;
                BtnStopPressedDisabledBorderColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopPressedDisabledBorderColor");
                RaisePropertyChanged("BtnStopPressedDisabledBorderColor");
            }
        }

        public string BtnStopReleasedDisabledBackgroundColorHex
        {
            get { return DEOOBLPHPGFMNBBPMFCHCDIGFEEIHOMONFCG; }
            set
            {
                if (DEOOBLPHPGFMNBBPMFCHCDIGFEEIHOMONFCG == value) return;
                DEOOBLPHPGFMNBBPMFCHCDIGFEEIHOMONFCG = value;

                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    isValid = false;
                }

                if (isValid)
                {
                    BtnStopReleasedDisabledBackgroundColor = tempColor;
                }
                RaisePropertyChanged("BtnStopReleasedDisabledBackgroundColorHex");
            }
        }

        public Color BtnStopReleasedDisabledBackgroundColor
        {
            get { return KIENMLDLMJNLLJOAMCCAMPKAODHEAGPGNGBP; }
            set
            {
                if (KIENMLDLMJNLLJOAMCCAMPKAODHEAGPGNGBP == value) return;
                KIENMLDLMJNLLJOAMCCAMPKAODHEAGPGNGBP = value;
                BtnStopReleasedDisabledBackgroundColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedDisabledBackgroundColor");
                RaisePropertyChanged("BtnStopReleasedDisabledBackgroundColor");
            }
        }

        public string BtnStopReleasedDisabledBorderColorHex
        {
            get { return NCFKOJONJLDBGGNLMIONJGLHLNAOJFMFEOHP; }
            set
            {
                if (NCFKOJONJLDBGGNLMIONJGLHLNAOJFMFEOHP == value) return;
                NCFKOJONJLDBGGNLMIONJGLHLNAOJFMFEOHP = value;

                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    isValid = false;
                }

                if (isValid)
                {
                    BtnStopReleasedDisabledBorderColor = tempColor;
                }
                RaisePropertyChanged("BtnStopReleasedDisabledBorderColorHex");
            }
        }

        public Color BtnStopReleasedDisabledBorderColor
        {
            get { return NGMGMPILGLIKMOGLFDGDAKBJKNOLBLCEFGDC; }
            set
            {
                if (NGMGMPILGLIKMOGLFDGDAKBJKNOLBLCEFGDC == value) return;
                NGMGMPILGLIKMOGLFDGDAKBJKNOLBLCEFGDC = value;
                BtnStopReleasedDisabledBorderColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedDisabledBorderColor");
                RaisePropertyChanged("BtnStopReleasedDisabledBorderColor");
            }
        }

        public string BtnStartPressedBackgroundColorHex
        {
            get { return NBEJKCEPHJJKKHPCPMLBOABMLHMEAKJFDMCA; }
            set
            {
                if (NBEJKCEPHJJKKHPCPMLBOABMLHMEAKJFDMCA == value) return;
                NBEJKCEPHJJKKHPCPMLBOABMLHMEAKJFDMCA = value;

                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    isValid = false;
                }

                if (isValid)
                {
                    BtnStartPressedBackgroundColor = tempColor;
                }
                RaisePropertyChanged("BtnStartPressedBackgroundColorHex");
            }
        }

        public Color BtnStartPressedBackgroundColor
        {
            get { return HKKEIDOAAIBBOJBAMDHDCAPJLIEJBFICDMDC; }
            set
            {
                if (HKKEIDOAAIBBOJBAMDHDCAPJLIEJBFICDMDC == value) return;
                HKKEIDOAAIBBOJBAMDHDCAPJLIEJBFICDMDC = value;
                BtnStartPressedBackgroundColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStartPressedBackgroundColor");
                RaisePropertyChanged("BtnStartPressedBackgroundColor");
            }
        }
    }
}
