using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using BrilaDex.GUI;
using BrilaDex.GUI.Models;
using System;
using System.Windows.Media;


namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        public Color BtnStartPressedDisabledBorderColor
        {
            get
            {
                return this.FINOFGGFLJJBFAKEELECHPKPEADMOILKFNKC;
            }
            set
            {
                if (this.FINOFGGFLJJBFAKEELECHPKPEADMOILKFNKC == value)
                {
                    return;
                }

                this.FINOFGGFLJJBFAKEELECHPKPEADMOILKFNKC = value;

                this.BtnStartPressedDisabledBorderColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("BtnStartPressedDisabledBorderColor");

                this.RaisePropertyChanged("BtnStartPressedDisabledBorderColor"); 
            }
        }

        public String BtnStartReleasedDisabledBackgroundColorHex
        {
            get
            {
                return this.FGFPMCCAHHAJDKKCPIIJFBLDNJLIKDAFFBOK;
            }
            set
            {
                if (this.FGFPMCCAHHAJDKKCPIIJFBLDNJLIKDAFFBOK == value)
            {
                        return;
                    }

                this.FGFPMCCAHHAJDKKCPIIJFBLDNJLIKDAFFBOK = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.BtnStartReleasedDisabledBackgroundColor = colVal;

                }


                this.RaisePropertyChanged("BtnStartReleasedDisabledBackgroundColorHex");
            }
        }

        public Color BtnStartReleasedDisabledBackgroundColor
        {
            get
            {
                return this.LJBABADHIELPPIMLCFNDOFKKFJJELNAMFCFH;
            }
            set
            {
                if (this.LJBABADHIELPPIMLCFNDOFKKFJJELNAMFCFH == value)
            {
                    return;
                }

                this.LJBABADHIELPPIMLCFNDOFKKFJJELNAMFCFH = value;

                this.BtnStartReleasedDisabledBackgroundColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("BtnStartReleasedDisabledBackgroundColor");

                this.RaisePropertyChanged("BtnStartReleasedDisabledBackgroundColor");
            }
        }

        public String BtnStartReleasedDisabledBorderColorHex
        {
            get
            {
                return this.ELBFFFGAONBEKIFBIJCPCEDEICLDFHNNMLHH;
            }
            set
            {
                if (this.ELBFFFGAONBEKIFBIJCPCEDEICLDFHNNMLHH == value)
            {
                        return;
                    }

                this.ELBFFFGAONBEKIFBIJCPCEDEICLDFHNNMLHH = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.BtnStartReleasedDisabledBorderColor = colVal;

                }


                this.RaisePropertyChanged("BtnStartReleasedDisabledBorderColorHex");
            }
        }

        public Color BtnStartReleasedDisabledBorderColor
        {
            get
            {
                return this.LOFFPGNDEMPCHCNODKHEHEMIFKICMKKKPKJL;
            }
            set
            {

                if (this.LOFFPGNDEMPCHCNODKHEHEMIFKICMKKKPKJL == value)
            {
                    return;
                }

                this.LOFFPGNDEMPCHCNODKHEHEMIFKICMKKKPKJL = value;

                this.BtnStartReleasedDisabledBorderColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("BtnStartReleasedDisabledBorderColor");

                this.RaisePropertyChanged("BtnStartReleasedDisabledBorderColor");
            }
        }

        public String LogoBackgroundColorHex
        {
            get
            {
                return this.FBMLJOBIAKKPHDILKJELCNBIOJDNHPKHGKFJ;
            }
            set
            {
                if (this.FBMLJOBIAKKPHDILKJELCNBIOJDNHPKHGKFJ == value)
            {
                        return;
                    }

                this.FBMLJOBIAKKPHDILKJELCNBIOJDNHPKHGKFJ = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.LogoBackgroundColor = colVal;

                }


                this.RaisePropertyChanged("LogoBackgroundColorHex");
            }
        }

        public Color LogoBackgroundColor
        {
            get
            {
                return this.GAFIBPEDJGKOOIBMBDHLLLGFFDANLHJHNONE;
            }
            set
            {
                if (this.GAFIBPEDJGKOOIBMBDHLLLGFFDANLHJHNONE == value)
            {
                    return;
                }

                this.GAFIBPEDJGKOOIBMBDHLLLGFFDANLHJHNONE = value;

                this.LogoBackgroundColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("LogoBackgroundColor");

                this.RaisePropertyChanged("LogoBackgroundColor");
            }
        }

        public String LogoFontColorHex
        {
            get
            {
                return this.EINLIGIFJHEBAAKFOPMNNCBBELCMICBKJDIB;
            }
            set
            {
                if (this.EINLIGIFJHEBAAKFOPMNNCBBELCMICBKJDIB == value)
            {
                        return;
                    }

                this.EINLIGIFJHEBAAKFOPMNNCBBELCMICBKJDIB = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.LogoFontColor = colVal;

                }


                this.RaisePropertyChanged("LogoFontColorHex");
            }
        }

        public Color LogoFontColor
        {
            get
            {
                return this.CMKOMHIJDMKLBBIMKJJLPJAGMADBPBBIBHKA;
            }
            set

            {
                if (this.CMKOMHIJDMKLBBIMKJJLPJAGMADBPBBIBHKA == value)
            {
                    return;
                }

                this.CMKOMHIJDMKLBBIMKJJLPJAGMADBPBBIBHKA = value;

                this.LogoFontColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("LogoFontColor");

                this.RaisePropertyChanged("LogoFontColor");
            }
        }
        public String LogoPolylineColorHex
        {
            get
            {
                return this.BMLFBGJEJMNLNFFEPALFPGKOKOMLIGNOPAIN;
            }
            set
            {
                if (this.BMLFBGJEJMNLNFFEPALFPGKOKOMLIGNOPAIN == value)
            {
                        return;
                    }

                this.BMLFBGJEJMNLNFFEPALFPGKOKOMLIGNOPAIN = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.LogoPolylineColor = colVal;

                }


                this.RaisePropertyChanged("LogoPolylineColorHex");
            }
        }
        public Color LogoPolylineColor
        {
            get
            {
                return this.EKEPPPALMODPJOPCCLFPOLBDJDNFLNBANJGN;
            }
            set
            {
                if (this.EKEPPPALMODPJOPCCLFPOLBDJDNFLNBANJGN == value)
            {
                    return;
                }

                this.EKEPPPALMODPJOPCCLFPOLBDJDNFLNBANJGN = value;

                this.LogoPolylineColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("LogoPolylineColor");

                this.RaisePropertyChanged("LogoPolylineColor");
            }
        }

        public String FontColorHex
        {
            get
            {
                return this.KOFCGKIBEADHGANCLOJDAANHCJMBALMEBFOF;
            }
            set
            {
                if (this.KOFCGKIBEADHGANCLOJDAANHCJMBALMEBFOF == value)
            {
                        return;
                    }

                this.KOFCGKIBEADHGANCLOJDAANHCJMBALMEBFOF = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.FontColor = colVal;

                }


                this.RaisePropertyChanged("FontColorHex");
            }
        }
        public Color FontColor
        {
            get
            {
                return this.BOKFDCPFALMEJPPBJJKNPMLJCKDOGBEBOPFH;
            }
            set
            {
                if (this.BOKFDCPFALMEJPPBJJKNPMLJCKDOGBEBOPFH == value)
            {
                    return;
                }

                this.BOKFDCPFALMEJPPBJJKNPMLJCKDOGBEBOPFH = value;

                this.FontColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));

                this.OnColorChanged("FontColor");

                this.RaisePropertyChanged("FontColor");
            }
        }

    }
}
