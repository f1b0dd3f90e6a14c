namespace BrilaDex.GUI.ViewModels
{
    using GalaSoft.MvvmLight;
    using System.Windows.Media;

    /// <summary>
    /// Color setup view model.
    /// </summary>
    public partial class ColorSetupViewModel : ViewModelBase
    {
        /// <summary>
        /// The converter for processing color data types.
        /// </summary>
        private readonly ColorConverter m_colorConverter = new ColorConverter();

        /// <summary>
        /// Hex string for pressed mouse-over color theme for the start button.
        /// </summary>
        private string m_startBtnPressMouseOverBackHexColor;

        /// <summary>
        /// Gets or sets the hex string for the mouse-over color for the start button.
        /// </summary>
        public string BtnStartPressedMouseOverBackgroundColorHex
        {
            get
            {
                return m_startBtnPressMouseOverBackHexColor;
            }

            set
            {
                if (m_startBtnPressMouseOverBackHexColor != value)
                {
                    m_startBtnPressMouseOverBackHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartPressedMouseOverBackgroundColor = color;
                    }

                    RaisePropertyChanged("BtnStartPressedMouseOverBackgroundColorHex");
                }
            }
        }

        /// <summary>
        /// The mouse-over color for the start button (pressed down state).
        /// </summary>
        private Color m_startBtnPressMouseOverBackColor;

        /// <summary>
        /// Gets or sets the mouse-over color for the start button.
        /// </summary>
        public Color BtnStartPressedMouseOverBackgroundColor
        {
            get
            {
                return m_startBtnPressMouseOverBackColor;
            }

            set
            {
                if (m_startBtnPressMouseOverBackColor != value)
                {
                    m_startBtnPressMouseOverBackColor = value;
                    BtnStartPressedMouseOverBackgroundColorHex = (string)this.m_colorConverter.ConvertTo(value, typeof(string));
                    OnColorChanged("BtnStartPressedMouseOverBackgroundColor");
                    RaisePropertyChanged("BtnStartPressedMouseOverBackgroundColor");
                }
            }
        }

        /// <summary>
        /// Hex string for the border color of the start button on its pressed state.
        /// </summary>
        private string m_startBtnPressBorderHexColor;

        /// <summary>
        /// Gets or sets the start button border's hex color on its pressed down state.
        /// </summary>
        public string BtnStartPressedBorderColorHex
        {
            get
            {
                return m_startBtnPressBorderHexColor;
            }

            set
            {
                if (m_startBtnPressBorderHexColor != value)
                {
                    m_startBtnPressBorderHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartPressedBorderColor = color;
                    }

                    RaisePropertyChanged("BtnStartPressedBorderColorHex");
                }
            }
        }

        /// <summary>
        /// Border color for the start button on its pressed state.
        /// </summary>
        private Color m_startBtnPressBorderColor;

        /// <summary>
        /// Gets or sets the start button border's color on its pressed down state.
        /// </summary>
        public Color BtnStartPressedBorderColor
        {
            get
            {
                return m_startBtnPressBorderColor;
            }

            set
            {
                if (m_startBtnPressBorderColor != value)
                {
                    m_startBtnPressBorderColor = value;
                    BtnStartPressedBorderColorHex = (string)this.m_colorConverter.ConvertTo(value, typeof(string));
                    OnColorChanged("BtnStartPressedBorderColor");
                    RaisePropertyChanged("BtnStartPressedBorderColor");
                }
            }
        }

        /// <summary>
        /// Hex string for the released background color for the start button.
        /// </summary>
        private string m_startBtnReleaseBackHexColor;

        /// <summary>
        /// Gets or sets the background color in hex string for the start button's release button state.
        /// </summary>
        public string BtnStartReleasedBackgroundColorHex
        {
            get
            {
                return m_startBtnReleaseBackHexColor;
            }

            set
            {
                if (m_startBtnReleaseBackHexColor != value)
                {
                    m_startBtnReleaseBackHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartReleasedBackgroundColor = color;
                    }

                    RaisePropertyChanged("BtnStartReleasedBackgroundColorHex");
                }
            }
        }

        /// <summary>
        /// the background color for the start button.
        /// </summary>
        private Color m_startBtnReleasedBackColor;

        /// <summary>
        /// Gets or sets the background color for the start button.
        /// </summary>
        public Color BtnStartReleasedBackgroundColor
        {
            get
            {
                return m_startBtnReleasedBackColor;
            }

            set
            {
                if (m_startBtnReleasedBackColor != value)
                {
                    m_startBtnReleasedBackColor = value;
                    BtnStartReleasedBackgroundColorHex = (string)this.m_colorConverter.ConvertTo(value, typeof(string));
                    OnColorChanged("BtnStartReleasedBackgroundColor");
                    RaisePropertyChanged("BtnStartReleasedBackgroundColor");
                }
            }
        }

        /// <summary>
        /// Hex string for background mouse-over color theme for start button on is release state.
        /// </summary>
        private string m_startBtnReleasedMouseOverBackHexColor;

        /// <summary>
        /// Gets or sets the hex color for the mouse-over color for the start button on its release state.
        /// </summary>
        public string BtnStartReleasedMouseOverBackgroundColorHex
        {
            get
            {
                return m_startBtnReleasedMouseOverBackHexColor;
            }

            set
            {
                if (m_startBtnReleasedMouseOverBackHexColor != value)
                {
                    m_startBtnReleasedMouseOverBackHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartReleasedMouseOverBackgroundColor = color;
                    }

                    RaisePropertyChanged("BtnStartReleasedMouseOverBackgroundColorHex");
                }
            }
        }

        /// <summary>
        /// Background mouse-over color theme for start button on is release state.
        /// </summary>
        private Color m_startBtnReleasedMouseOverBackColor;

        /// <summary>
        /// Gets or sets the mouse-over color for the start button on its release state.
        /// </summary>
        public Color BtnStartReleasedMouseOverBackgroundColor
        {
            get
            {
                return m_startBtnReleasedMouseOverBackColor;
            }

            set
            {
                if (m_startBtnReleasedMouseOverBackColor != value)
                {
                    m_startBtnReleasedMouseOverBackColor = value;
                    BtnStartReleasedMouseOverBackgroundColorHex = (string)this.m_colorConverter.ConvertTo(value, typeof(string));
                    OnColorChanged("BtnStartReleasedMouseOverBackgroundColor");
                    RaisePropertyChanged("BtnStartReleasedMouseOverBackgroundColor");
                }
            }
        }

        /// <summary>
        /// Hex string for border color for start button.
        /// </summary>
        private string m_startBtnReleasedBorderHexColor = "#dcdcdc";

        /// <summary>
        /// Gets or sets the border color for the start button.
        /// </summary>
        public string BtnStartReleasedBorderColorHex
        {
            get
            {
                return m_startBtnReleasedBorderHexColor;
            }

            set
            {
                if (m_startBtnReleasedBorderHexColor != value)
                {
                    m_startBtnReleasedBorderHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartReleasedBorderColor = color;
                    }

                    RaisePropertyChanged("BtnStartReleasedBorderColorHex");
                }
            }
        }

        /// <summary>
        /// Border color for start button.
        /// </summary>
        private Color m_startBtnReleasedBorderColor;

        /// <summary>
        /// Gets or sets the border color for the start button.
        /// </summary>
        public Color BtnStartReleasedBorderColor
        {
            get
            {
                return m_startBtnReleasedBorderColor;
            }

            set
            {
                if (m_startBtnReleasedBorderColor != value)
                {
                    m_startBtnReleasedBorderColor = value;
                    BtnStartReleasedBorderColorHex = (string)this.m_colorConverter.ConvertTo(value, typeof(string));
                    OnColorChanged("BtnStartReleasedBorderColor");
                    RaisePropertyChanged("BtnStartReleasedBorderColor");
                }
            }
        }

        /// <summary>
        /// Hex string for pressed background disabled color theme for the start button.
        /// </summary>
        private string m_startBtnPressDisabledBackgroundHexColor;

        /// <summary>
        /// Gets or sets the start button's disabled pressed back ground color theme in hex string. 
        /// </summary>
        public string BtnStartPressedDisabledBackgroundColorHex
        {
            get
            {
                return m_startBtnPressDisabledBackgroundHexColor;
            }

            set
            {
                if (m_startBtnPressDisabledBackgroundHexColor != value)
                {
                    m_startBtnPressDisabledBackgroundHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartPressedDisabledBackgroundColor = color;
                    }

                    RaisePropertyChanged("BtnStartPressedDisabledBackgroundColorHex");
                }
            }
        }

        /// <summary>
        ///  Pressed background disabled color theme for the start button.
        /// </summary>
        private Color m_startBtnPressDisabledBackgroundColor;

        /// <summary>
        /// Gets or sets the start button's disabled background color theme on its pressed state.
        /// </summary>
        public Color BtnStartPressedDisabledBackgroundColor
        {
            get
            {
                return m_startBtnPressDisabledBackgroundColor;
            }

            set
            {
                if (m_startBtnPressDisabledBackgroundColor != value)
                {
                    m_startBtnPressDisabledBackgroundColor = value;
                    BtnStartPressedDisabledBackgroundColorHex = (string)this.m_colorConverter.ConvertTo(value, typeof(string));
                    OnColorChanged("BtnStartPressedDisabledBackgroundColor");
                    RaisePropertyChanged("BtnStartPressedDisabledBackgroundColor");
                }
            }
        }

        /// <summary>
        /// Hex string for pressed disabled border color theme for the start button.
        /// </summary>
        private string m_startBtnPressDisabledBorderHexColor;

        /// <summary>
        /// Gets or sets the start button's disabled border pressed color theme in hex string form.
        /// </summary>
        public string BtnStartPressedDisabledBorderColorHex
        {
            get
            {
                return m_startBtnPressDisabledBorderHexColor;
            }

            set
            {
                if (m_startBtnPressDisabledBorderHexColor != value)
                {
                    m_startBtnPressDisabledBorderHexColor = value;
                    Color color;
                    if (ColorProcessor.HexToSystemColor(value, out color))
                    {
                        BtnStartPressedDisabledBorderColor = color;
                    }

                    RaisePropertyChanged("BtnStartPressedDisabledBorderColorHex");
                }
            }
        }
    }
}
