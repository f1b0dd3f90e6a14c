/*
 * Keeps seven colours in step, each as a pair of properties: a hex text for editing and a WPF
 * Color. Setting the text stores it exactly as typed, then tries to parse it with
 * StringToColorValidator. If the parse succeeds, the result goes into the Color property. Setting
 * the Color writes the converter's text form back into the hex property and calls ClearHashCache
 * with the hex property's name. It then raises change notification for the hex name only. The
 * equality checks at the top of each setter stop the two setters of a pair from calling each other
 * without end.
 */
using GalaSoft.MvvmLight;
using System.Windows.Media;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region Alternate border color
        /// <summary>
        /// Hex text for the alternate border colour. It may hold text that does not parse, and then
        /// it disagrees with AlternateBorderColor until a valid value is entered.
        /// </summary>
        public string AlternateBorderColorHex
        {
            get { return _alternateBorderColorHex; }
            set
            {
                // An unchanged value exits without notifying. This is what ends the round trip
                // when the Color setter writes back text that is already stored.
                if (_alternateBorderColorHex == value) return;

                // The text is stored before it is validated, so the bound field keeps showing what
                // the user typed even when it is rejected.
                _alternateBorderColorHex = value;

                Color validatedColor = new Color();
                // The out argument overwrites validatedColor, so its starting value is never used.
                if (!StringToColorValidator(value, out validatedColor))
                {
                    // On invalid text the colour keeps its previous value. Only the hex text's
                    // change is announced.
                    this.RaisePropertyChanged("AlternateBorderColorHex");
                    return;
                }

                // This goes through the Color setter. If the converter formats the colour
                // differently from the typed text, the Color setter re-enters this setter with
                // that text, and the stored hex ends in the converter's form. For example, valid
                // text "a" that converts to "b" leaves "b" stored. Notification for
                // AlternateBorderColorHex can be raised several times along the way.
                AlternateBorderColor = validatedColor;
                this.RaisePropertyChanged("AlternateBorderColorHex");
            }
        }

        /// <summary>
        /// Setting this directly, for example when loading a theme, also refreshes
        /// AlternateBorderColorHex. No notification is raised under this property's own name.
        /// </summary>
        public Color AlternateBorderColor
        {
            get { return _alternateBorderColor; }
            set
            {
                // Struct equality compares the channel values. Setting the same colour again skips
                // the text rewrite and the cache call.
                if (_alternateBorderColor == value) return;

                _alternateBorderColor = value;
                // The field is assigned before this call. When the hex setter runs and parses the
                // text back, its call into this setter finds an equal colour and returns at once.
                AlternateBorderColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                // The cache call is keyed by the hex property's name and comes after the text has
                // been rewritten.
                ClearHashCache("AlternateBorderColorHex");
                this.RaisePropertyChanged("AlternateBorderColorHex");
            }
        }
        #endregion

        #region Alternate light border color
        /// <summary>
        /// Follows the same text-then-colour pattern as AlternateBorderColorHex.
        /// </summary>
        public string AlternateLightBorderColorHex
        {
            get { return _alternateLightBorderColorHex; }
            set
            {
                // Declared before the equality check. This has no effect on the result, because
                // the out argument assigns it.
                Color validatedColor = new Color();
                if (_alternateLightBorderColorHex == value) return;
                _alternateLightBorderColorHex = value;

                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("AlternateLightBorderColorHex");
                    return;
                }

                AlternateLightBorderColor = validatedColor;
                this.RaisePropertyChanged("AlternateLightBorderColorHex");
            }
        }

        /// <summary>
        /// Has the same write-back and notification order as AlternateBorderColor.
        /// </summary>
        public Color AlternateLightBorderColor
        {
            get { return _alternateLightBorderColor; }
            set
            {
                if (_alternateLightBorderColor == value) return;

                _alternateLightBorderColor = value;
                AlternateLightBorderColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                ClearHashCache("AlternateLightBorderColorHex");
                this.RaisePropertyChanged("AlternateLightBorderColorHex");
            }
        }
        #endregion

        #region Group body background color
        /// <summary>
        /// Hex text for the group body background. It is parsed and synchronised like the border
        /// colours.
        /// </summary>
        public string GroupBodyBackgroundColorHex
        {
            get { return _groupBodyBackgroundColorHex; }
            set
            {
                if (_groupBodyBackgroundColorHex == value) return;
                _groupBodyBackgroundColorHex = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("GroupBodyBackgroundColorHex");
                    return;
                }

                GroupBodyBackgroundColor = validatedColor;
                this.RaisePropertyChanged("GroupBodyBackgroundColorHex");
            }
        }

        /// <summary>
        /// Changing the colour rewrites GroupBodyBackgroundColorHex and clears the cache entry for
        /// that name.
        /// </summary>
        public Color GroupBodyBackgroundColor
        {
            get { return _groupBodyBackgroundColor; }
            set
            {
                if (_groupBodyBackgroundColor == value) return;

                _groupBodyBackgroundColor = value;
                GroupBodyBackgroundColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                ClearHashCache("GroupBodyBackgroundColorHex");
                this.RaisePropertyChanged("GroupBodyBackgroundColorHex");
            }
        }
        #endregion

        #region Error color
        /// <summary>
        /// Invalid error-colour text stays stored and displayed while ErrorColor keeps its last
        /// valid value.
        /// </summary>
        public string ErrorColorHex
        {
            get { return _errorColorHex; }
            set
            {
                if (_errorColorHex == value) return;
                _errorColorHex = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("ErrorColorHex");
                    return;
                }

                ErrorColor = validatedColor;
                this.RaisePropertyChanged("ErrorColorHex");
            }
        }

        /// <summary>
        /// Writes the converter's text into ErrorColorHex, which parses it again and finds an equal
        /// colour.
        /// </summary>
        public Color ErrorColor
        {
            get { return _errorColor; }
            set
            {
                if (_errorColor == value) return;

                _errorColor = value;
                ErrorColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                ClearHashCache("ErrorColorHex");
                this.RaisePropertyChanged("ErrorColorHex");
            }
        }
        #endregion

        #region Warning icon color
        /// <summary>
        /// Warning icon text is handled exactly like the other hex setters.
        /// </summary>
        public string WarningIconColorHex
        {
            get { return _warningIconColorHex; }
            set
            {
                if (_warningIconColorHex == value) return;
                _warningIconColorHex = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("WarningIconColorHex");
                    return;
                }

                WarningIconColor = validatedColor;
                this.RaisePropertyChanged("WarningIconColorHex");
            }
        }

        /// <summary>
        /// Rewrites WarningIconColorHex, then calls ClearHashCache and raises notification for that
        /// name.
        /// </summary>
        public Color WarningIconColor
        {
            get { return _warningIconColor; }
            set
            {
                if (_warningIconColor == value) return;

                _warningIconColor = value;
                WarningIconColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                ClearHashCache("WarningIconColorHex");
                this.RaisePropertyChanged("WarningIconColorHex");
            }
        }
        #endregion

        #region LED green (enabled) fill color
        public string LedGreenColorHex
        {
            get { return _ledGreenColorHex; }
            set
            {
                // No initializer is needed, because the value is assigned by the out argument
                // before it is read.
                Color validatedColor;
                if (_ledGreenColorHex == value) return;
                _ledGreenColorHex = value;

                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("LedGreenColorHex");
                    return;
                }
                LedGreenColor = validatedColor;
                this.RaisePropertyChanged("LedGreenColorHex");
            }
        }

        /// <summary>
        /// Setting the LED fill colour refreshes LedGreenColorHex. Notification is raised only for
        /// the hex name.
        /// </summary>
        public Color LedGreenColor
        {
            get { return _ledGreenColor; }
            set
            {
                if (_ledGreenColor == value) return;

                _ledGreenColor = value;
                LedGreenColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                ClearHashCache("LedGreenColorHex");
                this.RaisePropertyChanged("LedGreenColorHex");
            }
        }
        #endregion

        #region LED green (enabled) border color

        /// <summary>
        /// LED border text behaves like LedGreenColorHex: stored first, then parsed, and pushed
        /// into LedGreenBorderColor only when valid.
        /// </summary>
        public string LedGreenBorderColorHex
        {
            get { return _ledGreenBorderColorHex; }
            set
            {
                Color validatedColor = new Color();
                if (_ledGreenBorderColorHex == value) return;
                _ledGreenBorderColorHex = value;

                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("LedGreenBorderColorHex");
                    return;
                }

                LedGreenBorderColor = validatedColor;
                this.RaisePropertyChanged("LedGreenBorderColorHex");
            }
        }

        /// <summary>
        /// This closes the last pair. The equality guard here and in LedGreenBorderColorHex ends
        /// the mutual calls between the two setters.
        /// </summary>
        public Color LedGreenBorderColor
        {
            get { return _ledGreenBorderColor; }
            set
            {
                if (_ledGreenBorderColor == value) return;

                _ledGreenBorderColor = value;
                LedGreenBorderColorHex = (string)_hexColorConverter.ConvertTo(value, typeof(string));
                ClearHashCache("LedGreenBorderColorHex");
                this.RaisePropertyChanged("LedGreenBorderColorHex");
            }
        }
        #endregion
    }
}
