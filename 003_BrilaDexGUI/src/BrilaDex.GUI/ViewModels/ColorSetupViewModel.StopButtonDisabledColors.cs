/*
 * Holds editable colours for the stop button's released mouse-over, released border,
 * pressed-disabled and released-disabled states, plus the start button's pressed background, most
 * of them exposed both as a WPF Color and as hex text. Each hex setter stores the text, tries to
 * parse it with ColorConverter, and on success hands the result to its paired Color setter. Each
 * Color setter stores the colour, rewrites the hex text through _hexColorConverter, calls
 * OnColorChanged with its own name and then raises PropertyChanged. The equality checks at the top
 * of every setter end this mutual update after one round trip.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        /// <summary>
        /// Its setter writes BtnStopReleasedMouseOverBackgroundColorHex, so the text form follows
        /// whenever this colour is assigned.
        /// </summary>
        public Color BtnStopReleasedMouseOverBackgroundColor
        {
            get { return _btnStopReleasedMouseOverBackgroundColor; }
            set
            {
                // Returning on an equal value ends the loop with the hex setter and keeps
                // OnColorChanged and the notification from firing for an assignment that changes
                // nothing.
                if (_btnStopReleasedMouseOverBackgroundColor == value) return;
                _btnStopReleasedMouseOverBackgroundColor = value;
                // Runs before OnColorChanged, so anything reading the hex property during that
                // call already sees the new text.
                BtnStopReleasedMouseOverBackgroundColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedMouseOverBackgroundColor");
                RaisePropertyChanged("BtnStopReleasedMouseOverBackgroundColor");
            }
        }

        /// <summary>
        /// The text is kept even when it is not a valid colour, so partly typed input stays as
        /// entered while BtnStopReleasedBorderColor keeps its last good value.
        /// </summary>
        public string BtnStopReleasedBorderColorHex
        {
            get { return _btnStopReleasedBorderColorHex; }
            set
            {
                if (_btnStopReleasedBorderColorHex == value) return;
                // Stored before parsing, so the field holds the raw text whether or not parsing
                // succeeds.
                _btnStopReleasedBorderColorHex = value;

                // Initialised only so the variable is definitely assigned; it is read only after
                // parsing succeeded.
                Color tempColor = new Color();
                bool isValid = true;
                try
                {
                    // Convert the value string to a color
                    tempColor = (Color)ColorConverter.ConvertFromString(value);
                }
                catch
                {
                    // Any exception from parsing or from the cast is swallowed; its only effect is
                    // that the Color property is left unchanged.
                    isValid = false;
                }

                if (isValid)
                {
                    // This re-enters the hex setter with the converter's text for the colour. If
                    // that text differs from what was typed, this setter runs again, stores it,
                    // parses it to the same Color, and the Color setter's equality check returns
                    // at once.
                    BtnStopReleasedBorderColor = tempColor;
                }
                // Raised after any nested update, so this is the last notification; when the text
                // was rewritten, the field now holds the converter's text rather than the typed
                // value.
                RaisePropertyChanged("BtnStopReleasedBorderColorHex");
            }
        }

        /// <summary>
        /// Reached either directly or through BtnStopReleasedBorderColorHex once that text parses.
        /// </summary>
        public Color BtnStopReleasedBorderColor
        {
            get { return _btnStopReleasedBorderColor; }
            set
            {
                if (_btnStopReleasedBorderColor == value) return;
                _btnStopReleasedBorderColor = value;
                BtnStopReleasedBorderColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                // OnColorChanged is given the Color property's name; none of the hex setters in
                // this file call it directly, only by way of their Color setters.
                OnColorChanged("BtnStopReleasedBorderColor");
                RaisePropertyChanged("BtnStopReleasedBorderColor");
            }
        }

        /// <summary>
        /// Same text-to-colour path as the border hex property above, for the pressed, disabled
        /// stop button background.
        /// </summary>
        public string BtnStopPressedDisabledBackgroundColorHex
        {
            get { return _btnStopPressedDisabledBackgroundColorHex; }
            set
            {
                if (_btnStopPressedDisabledBackgroundColorHex == value) return;
                _btnStopPressedDisabledBackgroundColorHex = value;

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

                // Invalid text skips this step, so the Color and its notification stay untouched.
                if (isValid)
                {
                    BtnStopPressedDisabledBackgroundColor = tempColor;
                }
                RaisePropertyChanged("BtnStopPressedDisabledBackgroundColorHex");
            }
        }

        /// <summary>
        /// Assigning this colour also rewrites BtnStopPressedDisabledBackgroundColorHex, whose
        /// re-entry into this setter stops at the equality check.
        /// </summary>
        public Color BtnStopPressedDisabledBackgroundColor
        {
            get { return _btnStopPressedDisabledBackgroundColor; }
            set
            {
                if (_btnStopPressedDisabledBackgroundColor == value) return;
                _btnStopPressedDisabledBackgroundColor = value;
                BtnStopPressedDisabledBackgroundColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopPressedDisabledBackgroundColor");
                RaisePropertyChanged("BtnStopPressedDisabledBackgroundColor");
            }
        }

        /// <summary>
        /// Text form of the pressed, disabled stop button border; unparsable text is stored and
        /// announced but not applied.
        /// </summary>
        public string BtnStopPressedDisabledBorderColorHex
        {
            get { return _btnStopPressedDisabledBorderColorHex; }
            set
            {
                if (_btnStopPressedDisabledBorderColorHex == value) return;
                _btnStopPressedDisabledBorderColorHex = value;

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

        /// <summary>
        /// The hex property is updated before OnColorChanged and before this property's own
        /// notification.
        /// </summary>
        public Color BtnStopPressedDisabledBorderColor
        {
            get { return _btnStopPressedDisabledBorderColor; }
            set
            {
                if (_btnStopPressedDisabledBorderColor == value) return;
                _btnStopPressedDisabledBorderColor = value;
                BtnStopPressedDisabledBorderColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopPressedDisabledBorderColor");
                RaisePropertyChanged("BtnStopPressedDisabledBorderColor");
            }
        }

        /// <summary>
        /// Text form of the released, disabled stop button background, following the same store,
        /// parse, then apply order.
        /// </summary>
        public string BtnStopReleasedDisabledBackgroundColorHex
        {
            get { return _btnStopReleasedDisabledBackgroundColorHex; }
            set
            {
                if (_btnStopReleasedDisabledBackgroundColorHex == value) return;
                _btnStopReleasedDisabledBackgroundColorHex = value;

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

        /// <summary>
        /// Colour setter paired with BtnStopReleasedDisabledBackgroundColorHex; setting the same
        /// colour twice does nothing the second time.
        /// </summary>
        public Color BtnStopReleasedDisabledBackgroundColor
        {
            get { return _btnStopReleasedDisabledBackgroundColor; }
            set
            {
                if (_btnStopReleasedDisabledBackgroundColor == value) return;
                _btnStopReleasedDisabledBackgroundColor = value;
                BtnStopReleasedDisabledBackgroundColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedDisabledBackgroundColor");
                RaisePropertyChanged("BtnStopReleasedDisabledBackgroundColor");
            }
        }

        /// <summary>
        /// Text form of the released, disabled stop button border; the typed text is kept even if
        /// the colour cannot be parsed.
        /// </summary>
        public string BtnStopReleasedDisabledBorderColorHex
        {
            get { return _btnStopReleasedDisabledBorderColorHex; }
            set
            {
                if (_btnStopReleasedDisabledBorderColorHex == value) return;
                _btnStopReleasedDisabledBorderColorHex = value;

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

        /// <summary>
        /// Paired with BtnStopReleasedDisabledBorderColorHex; each real change notifies both this
        /// property and, through the hex setter, the text.
        /// </summary>
        public Color BtnStopReleasedDisabledBorderColor
        {
            get { return _btnStopReleasedDisabledBorderColor; }
            set
            {
                if (_btnStopReleasedDisabledBorderColor == value) return;
                _btnStopReleasedDisabledBorderColor = value;
                BtnStopReleasedDisabledBorderColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStopReleasedDisabledBorderColor");
                RaisePropertyChanged("BtnStopReleasedDisabledBorderColor");
            }
        }

        /// <summary>
        /// The start button's pressed background uses the same text-to-colour path as the stop
        /// button properties.
        /// </summary>
        public string BtnStartPressedBackgroundColorHex
        {
            get { return _btnStartPressedBackgroundColorHex; }
            set
            {
                if (_btnStartPressedBackgroundColorHex == value) return;
                _btnStartPressedBackgroundColorHex = value;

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

        /// <summary>
        /// Writes BtnStartPressedBackgroundColorHex first, then calls OnColorChanged, then raises
        /// its own PropertyChanged, the same order used by every Color setter here.
        /// </summary>
        public Color BtnStartPressedBackgroundColor
        {
            get { return _btnStartPressedBackgroundColor; }
            set
            {
                if (_btnStartPressedBackgroundColor == value) return;
                _btnStartPressedBackgroundColor = value;
                BtnStartPressedBackgroundColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                OnColorChanged("BtnStartPressedBackgroundColor");
                RaisePropertyChanged("BtnStartPressedBackgroundColor");
            }
        }
    }
}
