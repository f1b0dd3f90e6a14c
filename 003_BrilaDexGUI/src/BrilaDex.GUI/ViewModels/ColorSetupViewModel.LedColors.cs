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
                return _ledGreenOffColorHex;
            }
            set
            {
                if (_ledGreenOffColorHex == value)
                    return;

                _ledGreenOffColorHex = value;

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
                return _ledGreenOffColor;
            }
            set
            {
                if (_ledGreenOffColor == value)
                    return;

                _ledGreenOffColor = value;

                string colorToHex = _hexColorConverter.ConvertToString(value) as string;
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
                return _greenGlowEffectColorHex;
            }
            set
            {
                if (_greenGlowEffectColorHex == value)
                    return;

                _greenGlowEffectColorHex = value;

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
                return _greenGlowEffectColor;
            }
            set
            {
                if (_greenGlowEffectColor == value)
                    return;

                _greenGlowEffectColor = value;
                string colorToHex = _hexColorConverter.ConvertToString(value) as string;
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
                return _ledYellowColorHex;
            }
            set
            {
                if (_ledYellowColorHex == value)
                    return;

                _ledYellowColorHex = value;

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
                return _ledYellowColor;
            }
            set
            {
                if (_ledYellowColor == value)
                    return;

                _ledYellowColor = value;
                LedYellowColorHex = _hexColorConverter.ConvertToString(value) as string;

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
                return _ledYellowOffColorHex;
            }
            set
            {
                if (_ledYellowOffColorHex == value)
                    return;

                _ledYellowOffColorHex = value;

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
                return _ledYellowOffColor;
            }
            set
            {
                if (_ledYellowOffColor == value)
                    return;

                _ledYellowOffColor = value;
                LedYellowOffColorHex = _hexColorConverter.ConvertToString(value) as string;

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
                return _ledYellowBorderColorHex;
            }
            set
            {
                if (_ledYellowBorderColorHex == value)
                    return;

                _ledYellowBorderColorHex = value;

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
                return _ledYellowBorderColor;
            }
            set
            {
                if (_ledYellowBorderColor == value)
                    return;

                _ledYellowBorderColor = value;
                LedYellowBorderColorHex = _hexColorConverter.ConvertToString(value) as string;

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
                return _yellowGlowEffectColorHex;
            }
            set
            {
                Color newColor;
                if (_yellowGlowEffectColorHex == value)
                    return;

                _yellowGlowEffectColorHex = value;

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
                return _yellowGlowEffectColor;
            }
            set
            {
                if (_yellowGlowEffectColor == value)
                    return;

                _yellowGlowEffectColor = value;

                YellowGlowEffectColorHex = _hexColorConverter.ConvertToString(value) as string;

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
                return _ledRedColorHex;
            }
            set
            {
                if (_ledRedColorHex == value)
                    return;

                _ledRedColorHex = value;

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
                return _ledRedColor;
            }
            set
            {
                if (_ledRedColor == value)
                    return;

                _ledRedColor = value;

                LedRedColorHex = _hexColorConverter.ConvertToString(value) as string;

                OnColorChanged(PropertyNames.LedRedColor);

                // UI update the display texts
                RaisePropertyChanged(PropertyNames.LedRedColor);
            }
        }

        #endregion

    }
}
