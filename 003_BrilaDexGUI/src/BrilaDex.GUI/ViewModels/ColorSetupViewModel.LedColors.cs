using System.Windows.Media;     // Color

namespace BrilaDex.GUI.ViewModels
{
    using GalaSoft.MvvmLight;
    using System.Windows;
    using System.Windows.Controls;

    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region UI Green Color Properties

        /// <summary>
        /// GreenLedOff Color property
        /// </summary>
        /// <value>The HTML format of the GreenLedOff color</value>
        /// <remarks>
        /// <para>
        /// It also updates the actual GreenLedOff <see cref="System.Windows.Media.Color"/> property 
        /// as well as raising PropertyChanged event to update the UI
        /// </para>
        /// </remarks>
        public string LedGreenOffColorHex
        {
            get
            {
                return IIAFKBPHKKFPMHAGPKNBCADHCENKBFNLGAFF;
            }
            set
            {
                if (IIAFKBPHKKFPMHAGPKNBCADHCENKBFNLGAFF == value)
                    return;

                IIAFKBPHKKFPMHAGPKNBCADHCENKBFNLGAFF = value;

                Color newColor;
                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    LedGreenOffColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.LedGreenOffColorHex);
            }
        }

        /// <summary>
        /// GreenLedOff direct Color property
        /// </summary>
        /// <value>An Color object</value>
        /// <remarks>
        /// <para>
        /// It also updates the actual GreenLedOff HTML format property 
        /// as well as raising PropertyChanged event to update the UI
        /// </para>
        /// </remarks>
        public Color LedGreenOffColor
        {
            get
            {
                return JBAFENGINEGAACEFPNIKHFPNGGHNEBNLNANP;
            }
            set
            {
                if (JBAFENGINEGAACEFPNIKHFPNGGHNEBNLNANP == value)
                    return;

                JBAFENGINEGAACEFPNIKHFPNGGHNEBNLNANP = value;

                string colorToHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;
                this.LedGreenOffColorHex = colorToHex;

                OnColorChanged(PropertyNames.LedGreenOffColor);

                // UI update the display texts
                RaisePropertyChanged(PropertyNames.LedGreenOffColor);
            }
        }

        /// <summary>
        /// GreenGlowEffectColor Color property HTML version
        /// </summary>
        /// <value>The HTML format of the GreenGlowEffect color</value>
        /// <remarks>
        /// <para>
        /// It also updates the actual GreenGlowEffectColor <see cref="System.Windows.Media.Color"/> property 
        /// as well as raising PropertyChanged event to update the UI
        /// </para>
        /// </remarks>
        public string GreenGlowEffectColorHex
        {
            get
            {
                return JFJNKFLDBKJDFGGMEMEPBOEPGHCPKELGBCDK;
            }
            set
            {
                if (JFJNKFLDBKJDFGGMEMEPBOEPGHCPKELGBCDK == value)
                    return;

                JFJNKFLDBKJDFGGMEMEPBOEPGHCPKELGBCDK = value;

                Color newColor;
                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    GreenGlowEffectColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.GreenGlowEffectColorHex);
            }
        }

        /// <summary>
        /// GreenGlowEffect direct Color property
        /// </summary>
        /// <value>An Color object</value>
        /// <remarks>
        /// <para>
        /// It also updates the actual GreenGlowEffect HTML format property 
        /// as well as raising PropertyChanged event to update the UI
        /// </para>
        /// </remarks>
        public Color GreenGlowEffectColor
        {
            get
            {
                return IMHIJPNNAJDLJEFJGKAKCEDNNGJPOELCJNFN;
            }
            set
            {
                if (IMHIJPNNAJDLJEFJGKAKCEDNNGJPOELCJNFN == value)
                    return;

                IMHIJPNNAJDLJEFJGKAKCEDNNGJPOELCJNFN = value;
                string colorToHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;
                this.GreenGlowEffectColorHex = colorToHex;

                OnColorChanged(PropertyNames.GreenGlowEffectColor);

                // UI update the display texts
                RaisePropertyChanged(PropertyNames.GreenGlowEffectColor);
            }
        }

        #endregion

        #region UI Yellow Color Properties Listing

        /// <summary>
        /// LedYellow Color property
        /// </summary>
        /// <value>The HTML format of the LedYellow color</value>
        public string LedYellowColorHex
        {
            get
            {
                return HPHODIHJIJOIOCAIPENOFEGDDDNJMIOMABCD;
            }
            set
            {
                if (HPHODIHJIJOIOCAIPENOFEGDDDNJMIOMABCD == value)
                    return;

                HPHODIHJIJOIOCAIPENOFEGDDDNJMIOMABCD = value;

                Color newColor;
                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    LedYellowColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.LedYellowColorHex);
            }
        }

        /// <summary>
        /// LedYellow Color property direct accessor
        /// </summary>
        public Color LedYellowColor
        {
            get
            {
                return HJILPALOIFJMKNAMDIDHJCCKGGMCOBHBHGFO;
            }
            set
            {
                if (HJILPALOIFJMKNAMDIDHJCCKGGMCOBHBHGFO == value)
                    return;

                HJILPALOIFJMKNAMDIDHJCCKGGMCOBHBHGFO = value;
                LedYellowColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;

                OnColorChanged(PropertyNames.LedYellowColor);

                // UI update the display texts
                RaisePropertyChanged(PropertyNames.LedYellowColor);
            }
        }

        /// <summary>
        /// LedYellowOff Color property
        /// </summary>
        /// <value>The HTML format of the LedYellowOff color</value>
        public string LedYellowOffColorHex
        {
            get
            {
                return BKNLOOBEKADJOFBDOFBOJHOPEAMDDBDEJKDI;
            }
            set
            {
                if (BKNLOOBEKADJOFBDOFBOJHOPEAMDDBDEJKDI == value)
                    return;

                BKNLOOBEKADJOFBDOFBOJHOPEAMDDBDEJKDI = value;

                Color newColor;
                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    LedYellowOffColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.LedYellowOffColorHex);
            }
        }

        /// <summary>
        /// LedYellowOff Color property direct color accessor
        /// </summary>
        public Color LedYellowOffColor
        {
            get
            {
                return OOFFNBADKLCMCJAIFAEDMEGAHIDJMNIEHEDO;
            }
            set
            {
                if (OOFFNBADKLCMCJAIFAEDMEGAHIDJMNIEHEDO == value)
                    return;

                OOFFNBADKLCMCJAIFAEDMEGAHIDJMNIEHEDO = value;
                LedYellowOffColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;

                OnColorChanged(PropertyNames.LedYellowOffColor);

                RaisePropertyChanged(PropertyNames.LedYellowOffColor);
            }
        }

        /// <summary>
        /// LedYellowBorder Color property
        /// </summary>
        /// <value>The HTML format of the LedYellowBorder color</value>
        public string LedYellowBorderColorHex
        {
            get
            {
                return CEKCDFANNNHEDDHDPNHKBCAHBHDANHFGPEHE;
            }
            set
            {
                if (CEKCDFANNNHEDDHDPNHKBCAHBHDANHFGPEHE == value)
                    return;

                CEKCDFANNNHEDDHDPNHKBCAHBHDANHFGPEHE = value;

                Color newColor;
                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    LedYellowBorderColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.LedYellowBorderColorHex);
            }
        }

        /// <summary>
        /// LedYellowBorder Color property direct color accessor
        /// </summary>
        public Color LedYellowBorderColor
        {
            get
            {
                return CJBPCICHOCJBAKGGKIFPKBEODGDOBMGKHMDD;
            }
            set
            {
                if (CJBPCICHOCJBAKGGKIFPKBEODGDOBMGKHMDD == value)
                    return;

                CJBPCICHOCJBAKGGKIFPKBEODGDOBMGKHMDD = value;
                LedYellowBorderColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;

                OnColorChanged(PropertyNames.LedYellowBorderColor);

                RaisePropertyChanged(PropertyNames.LedYellowBorderColor);
            }
        }

        /// <summary>
        /// YellowGlowEffectColor Color property HTML version
        /// </summary>
        /// <value>The HTML format of the YellowGlowEffect color</value>
        /// <remarks>
        /// <para>
        /// It also updates the actual YellowGlowEffectColor <see cref="System.Windows.Media.Color"/> property 
        /// as well as raising PropertyChanged event to update the UI
        /// </para>
        /// </remarks>
        public string YellowGlowEffectColorHex
        {
            get
            {
                return JMBDANEGBILLEHMEKGPHLLCPLAPIHDBPIINF;
            }
            set
            {
                Color newColor;
                if (JMBDANEGBILLEHMEKGPHLLCPLAPIHDBPIINF == value)
                    return;

                JMBDANEGBILLEHMEKGPHLLCPLAPIHDBPIINF = value;

                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    YellowGlowEffectColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.YellowGlowEffectColorHex);
            }
        }

        /// <summary>
        /// YellowGlowEffect direct Color property
        /// </summary>
        /// <value>An Color object</value>
        /// <remarks>
        /// <para>
        /// It also updates the actual YellowGlowEffect HTML format property 
        /// as well as raising PropertyChanged event to update the UI
        /// </para>
        /// </remarks>
        public Color YellowGlowEffectColor
        {
            get
            {
                return KCLMKJNLLIHDPCDCOBBBCCENPBNEIHLAJAFO;
            }
            set
            {
                if (KCLMKJNLLIHDPCDCOBBBCCENPBNEIHLAJAFO == value)
                    return;

                KCLMKJNLLIHDPCDCOBBBCCENPBNEIHLAJAFO = value;

                YellowGlowEffectColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;

                OnColorChanged(PropertyNames.YellowGlowEffectColor);

                // UI update the display texts
                RaisePropertyChanged(PropertyNames.YellowGlowEffectColor);
            }
        }

        #endregion

        #region UI Red Color Properties

        /// <summary>
        /// LedRed Color property
        /// </summary>
        /// <value>The HTML format of the LedRed color</value>
        public string LedRedColorHex
        {
            get
            {
                return HEOPGNFHANGCJOOPKEONMKBLOFFLBLJENBFA;
            }
            set
            {
                if (HEOPGNFHANGCJOOPKEONMKBLOFFLBLJENBFA == value)
                    return;

                HEOPGNFHANGCJOOPKEONMKBLOFFLBLJENBFA = value;

                Color newColor;
                if (ColorParser.InputColorIsValid(value, out newColor))
                {
                    LedRedColor = newColor;
                }

                RaisePropertyChanged(PropertyNames.LedRedColorHex);
            }
        }

        /// <summary>
        /// LedRed Color property direct color accessor
        /// </summary>
        public Color LedRedColor
        {
            get
            {
                return ADKHCIBGOOCLCEBLLKKFNFOMDOKBANLPFKOC;
            }
            set
            {
                if (ADKHCIBGOOCLCEBLLKKFNFOMDOKBANLPFKOC == value)
                    return;

                ADKHCIBGOOCLCEBLLKKFNFOMDOKBANLPFKOC = value;

                LedRedColorHex = LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(value) as string;

                OnColorChanged(PropertyNames.LedRedColor);

                // UI update the display texts
                RaisePropertyChanged(PropertyNames.LedRedColor);
            }
        }

        #endregion

    }
}
