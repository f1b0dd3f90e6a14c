/*
 * Keeps paired text and Color values for several background, scrollbar, glow and highlight colors
 * in sync, so the UI can bind to either side. Setting a text property stores the text exactly as
 * given. Only if TryConvertFromHexString accepts it is the parsed color pushed into the paired
 * Color property. Setting a Color property stores it, writes the _colorConverter text form back
 * into the text property, calls OnColorChanged and then raises its own change notice. The two
 * setters call each other, and the equality check at the top of each is what ends that loop.
 */
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// This class implements the color setup that we need to bind against when showing the color setup.
    /// </summary>
    public partial class ColorSetupViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing pair for the disabled-button entry. The text setter at the end of this part
        /// writes the first field, and on a successful parse it hands the color to
        /// DisabledButtonBackgroundColor.
        /// </summary>
        private string _disabledButtonBackgroundColorHex;
        private Color _disabledButtonBackgroundColor;

        private string _disabledSecondaryBackgroundColorHex;
        public string DisabledSecondaryBackgroundColorHex
        {
            get { return _disabledSecondaryBackgroundColorHex; }
            set
            {
                // Without this early return, the calls back and forth with
                // DisabledSecondaryBackgroundColor would not end. The second pass finds the same
                // text here and stops.
                if (_disabledSecondaryBackgroundColorHex == value) return;

                _disabledSecondaryBackgroundColorHex = value;

                Color color;
                // When parsing fails, the color keeps its last accepted value and only the text
                // change is announced.
                if (TryConvertFromHexString(value, out color))
                {
                    DisabledSecondaryBackgroundColor = color;
                }

                RaisePropertyChanged("DisabledSecondaryBackgroundColorHex");
            }
        }

        private Color _disabledSecondaryBackgroundColor;
        public Color DisabledSecondaryBackgroundColor
        {
            get { return _disabledSecondaryBackgroundColor; }
            set
            {
                // This inequality check ends the round trip. When the text setter reparses the
                // converter's output and assigns the same color back, the assignment lands here
                // and does nothing.
                if (_disabledSecondaryBackgroundColor != value)
                {
                    _disabledSecondaryBackgroundColor = value;

                    // Trace for text T that parses to a new color C. The color is stored, then the
                    // converter's text T2 for C is assigned. If T2 differs from T, the text field
                    // is overwritten with T2 and reparsed, and the nested color assignment stops
                    // at the check above when T2 parses back to C. The text side therefore ends up
                    // in the converter's format, and its change notice is raised before this
                    // color's own.
                    DisabledSecondaryBackgroundColorHex = _colorConverter.ConvertToString(value);

                    // OnColorChanged receives the property name before the binding notice is
                    // raised; every Color setter in this part uses the same order.
                    OnColorChanged("DisabledSecondaryBackgroundColor");
                    RaisePropertyChanged("DisabledSecondaryBackgroundColor");
                }
            }
        }

        private string _tertiaryBackgroundColorHex;
        /// <summary>
        /// Same text-to-color flow as DisabledSecondaryBackgroundColorHex, here paired with
        /// TertiaryBackgroundColor.
        /// </summary>
        public string TertiaryBackgroundColorHex
        {
            get { return _tertiaryBackgroundColorHex; }
            set
            {
                if (_tertiaryBackgroundColorHex == value) return;

                _tertiaryBackgroundColorHex = value;

                Color color;
                if (TryConvertFromHexString(value, out color))
                {
                    TertiaryBackgroundColor = color;
                }

                RaisePropertyChanged("TertiaryBackgroundColorHex");
            }
        }

        private Color _tertiaryBackgroundColor;
        public Color TertiaryBackgroundColor
        {
            get { return _tertiaryBackgroundColor; }
            set
            {
                if (_tertiaryBackgroundColor != value)
                {
                    _tertiaryBackgroundColor = value;

                    TertiaryBackgroundColorHex = _colorConverter.ConvertToString(value);

                    OnColorChanged("TertiaryBackgroundColor");
                    RaisePropertyChanged("TertiaryBackgroundColor");
                }
            }
        }

        private string _scrollBarThumbBackgroundColorHex;
        public string ScrollBarThumbBackgroundColorHex
        {
            get { return _scrollBarThumbBackgroundColorHex; }
            set
            {
                if (_scrollBarThumbBackgroundColorHex == value) return;

                _scrollBarThumbBackgroundColorHex = value;

                Color color;
                // Text that does not parse leaves the thumb color as it was, while the text itself
                // is still stored and announced.
                if (TryConvertFromHexString(value, out color))
                {
                    ScrollBarThumbBackgroundColor = color;
                }

                RaisePropertyChanged("ScrollBarThumbBackgroundColorHex");
            }
        }

        private Color _scrollBarThumbBackgroundColor;
        public Color ScrollBarThumbBackgroundColor
        {
            get { return _scrollBarThumbBackgroundColor; }
            set
            {
                if (_scrollBarThumbBackgroundColor != value)
                {
                    _scrollBarThumbBackgroundColor = value;

                    ScrollBarThumbBackgroundColorHex = _colorConverter.ConvertToString(value);

                    OnColorChanged("ScrollBarThumbBackgroundColor");
                    RaisePropertyChanged("ScrollBarThumbBackgroundColor");
                }
            }
        }

        private string _glowEffectColorHex;
        public string GlowEffectColorHex
        {
            get { return _glowEffectColorHex; }
            set
            {
                if (_glowEffectColorHex == value) return;

                _glowEffectColorHex = value;

                Color color;
                if (TryConvertFromHexString(value, out color))
                {
                    GlowEffectColor = color;
                }

                RaisePropertyChanged("GlowEffectColorHex");
            }
        }

        private Color _glowEffectColor;
        /// <summary>
        /// This general glow color is separate from the green and yellow glow colors, which use
        /// _hexColorConverter and ColorParser instead of _colorConverter and
        /// TryConvertFromHexString.
        /// </summary>
        public Color GlowEffectColor
        {
            get { return _glowEffectColor; }
            set
            {
                if (_glowEffectColor != value)
                {
                    _glowEffectColor = value;

                    GlowEffectColorHex = _colorConverter.ConvertToString(value);

                    OnColorChanged("GlowEffectColor");
                    RaisePropertyChanged("GlowEffectColor");
                }
            }
        }

        private string _highlightColorHex;
        public string HighlightColorHex
        {
            get { return _highlightColorHex; }
            set
            {
                if (_highlightColorHex == value) return;

                _highlightColorHex = value;

                Color color;
                if (TryConvertFromHexString(value, out color))
                {
                    // Assigning through the property rather than the field makes HighlightColor
                    // run its own change handling and notices.
                    HighlightColor = color;
                }

                RaisePropertyChanged("HighlightColorHex");
            }
        }

        private Color _highlightColor;
        public Color HighlightColor
        {
            get { return _highlightColor; }
            set
            {
                if (_highlightColor != value)
                {
                    _highlightColor = value;

                    HighlightColorHex = _colorConverter.ConvertToString(value);

                    OnColorChanged("HighlightColor");
                    RaisePropertyChanged("HighlightColor");
                }
            }
        }

        private string _buttonBackgroundColorHex;
        public string ButtonBackgroundColorHex
        {
            get { return _buttonBackgroundColorHex; }
            set
            {
                if (_buttonBackgroundColorHex == value) return;

                _buttonBackgroundColorHex = value;

                Color color;
                if (TryConvertFromHexString(value, out color))
                {
                    ButtonBackgroundColor = color;
                }

                RaisePropertyChanged("ButtonBackgroundColorHex");
            }
        }

        private Color _buttonBackgroundColor;
        public Color ButtonBackgroundColor
        {
            get { return _buttonBackgroundColor; }
            set
            {
                if (_buttonBackgroundColor != value)
                {
                    _buttonBackgroundColor = value;
                    
                    // This assignment re-enters ButtonBackgroundColorHex, which raises that
                    // property's change before this setter goes on to OnColorChanged.
                    ButtonBackgroundColorHex = _colorConverter.ConvertToString(value);
                    
                    OnColorChanged("ButtonBackgroundColor");
                    RaisePropertyChanged("ButtonBackgroundColor");
                }
            }
        }

        /// <summary>
        /// A single converter instance produces the text form for every Color setter in this part.
        /// As a field initializer, it is set before any setter can run, even though it is declared
        /// below the properties that use it.
        /// </summary>
        private readonly ColorConverter _colorConverter = new ColorConverter();

        public string DisabledButtonBackgroundColorHex
        {
            get { return _disabledButtonBackgroundColorHex; }
            set
            {
                if (_disabledButtonBackgroundColorHex == value) return;

                _disabledButtonBackgroundColorHex = value;

                Color color;
                // On success, the parsed color goes through the DisabledButtonBackgroundColor
                // setter rather than into _disabledButtonBackgroundColor directly, so that
                // setter's logic runs.
                if (TryConvertFromHexString(value, out color))
                {
                    DisabledButtonBackgroundColor = color;
                }

                RaisePropertyChanged("DisabledButtonBackgroundColorHex");
            }
        }
    }
}
