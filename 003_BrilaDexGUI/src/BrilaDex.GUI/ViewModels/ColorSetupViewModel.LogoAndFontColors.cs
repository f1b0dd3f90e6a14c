/*
 * Keeps pairs of WPF Color properties and their hex-string forms in step for the start button's
 * disabled states, the logo and the general font. Setting a Color stores it, writes the
 * converter's string into the paired hex property, calls OnColorChanged and then raises change
 * notification. Setting a hex string stores it and, if ColorRegistry.IColorFromHex parses it,
 * passes the parsed Color to the paired Color setter. The two setters call each other, and each
 * setter's equality check ends the cycle once a value comes back unchanged.
 */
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
        /// <summary>
        /// Unlike the other colors here, no hex-string property for this color is set in this part
        /// of the class, so only the backing hex field's property elsewhere receives the converted
        /// text.
        /// </summary>
        public Color BtnStartPressedDisabledBorderColor
        {
            get
            {
                return this._btnStartPressedDisabledBorderColor;
            }
            set
            {
                // Skipping equal values stops the update, the OnColorChanged call and both
                // notifications from repeating when a hex round trip hands the same Color back.
                if (this._btnStartPressedDisabledBorderColor == value)
                {
                    return;
                }

                // The field must hold the new value before the hex property is set, because the
                // hex setter calls back into this setter and relies on the equality check above to
                // return at once.
                this._btnStartPressedDisabledBorderColor = value;

                // The converter's text replaces whatever the user typed, so the hex box shows the
                // converter's format even when the same color was entered in another spelling.
                this.BtnStartPressedDisabledBorderColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                // OnColorChanged runs after the hex property is updated, so both forms already
                // agree when it is called.
                this.OnColorChanged("BtnStartPressedDisabledBorderColor");

                // The Color notification fires last, after the hex property has raised its own
                // notification during the assignment above.
                this.RaisePropertyChanged("BtnStartPressedDisabledBorderColor"); 
            }
        }

        /// <summary>
        /// Text that IColorFromHex cannot parse is still stored and announced, but the Color stays
        /// as it was, so the two may disagree until a valid string or a new Color arrives.
        /// </summary>
        public String BtnStartReleasedDisabledBackgroundColorHex
        {
            get
            {
                return this._btnStartReleasedDisabledBackgroundColorHex;
            }
            set
            {
                // Ordinal string comparison, so the same color written in different letter case
                // still counts as a change.
                if (this._btnStartReleasedDisabledBackgroundColorHex == value)
            {
                        return;
                    }

                // Stored before parsing so that, when the Color setter writes the converted text
                // back, this setter returns early if that text matches.
                this._btnStartReleasedDisabledBackgroundColorHex = value;

                Color colVal;
                // Only a successful parse reaches the Color setter, so OnColorChanged is never
                // called for a hex edit that fails to parse.
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    // The Color setter may set this hex property again with the converter's text;
                    // the inner call raises its notification before the outer one below.
                    this.BtnStartReleasedDisabledBackgroundColor = colVal;

                }


                // Raised even when parsing failed, so bindings still show the text as typed.
                this.RaisePropertyChanged("BtnStartReleasedDisabledBackgroundColorHex");
            }
        }

        /// <summary>
        /// Follows the same sequence as the pressed-disabled border color: store, convert to hex,
        /// notify the color change, then raise.
        /// </summary>
        public Color BtnStartReleasedDisabledBackgroundColor
        {
            get
            {
                return this._btnStartReleasedDisabledBackgroundColor;
            }
            set
            {
                if (this._btnStartReleasedDisabledBackgroundColor == value)
            {
                    return;
                }

                this._btnStartReleasedDisabledBackgroundColor = value;

                this.BtnStartReleasedDisabledBackgroundColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                this.OnColorChanged("BtnStartReleasedDisabledBackgroundColor");

                this.RaisePropertyChanged("BtnStartReleasedDisabledBackgroundColor");
            }
        }

        /// <summary>
        /// Same parse-then-forward pattern as the released-disabled background hex, for the border.
        /// </summary>
        public String BtnStartReleasedDisabledBorderColorHex
        {
            get
            {
                return this._btnStartReleasedDisabledBorderColorHex;
            }
            set
            {
                if (this._btnStartReleasedDisabledBorderColorHex == value)
            {
                        return;
                    }

                this._btnStartReleasedDisabledBorderColorHex = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.BtnStartReleasedDisabledBorderColor = colVal;

                }


                this.RaisePropertyChanged("BtnStartReleasedDisabledBorderColorHex");
            }
        }

        /// <summary>
        /// Store first, then update the hex form, so the nested call back from the hex setter stops
        /// at the equality check.
        /// </summary>
        public Color BtnStartReleasedDisabledBorderColor
        {
            get
            {
                return this._btnStartReleasedDisabledBorderColor;
            }
            set
            {

                if (this._btnStartReleasedDisabledBorderColor == value)
            {
                    return;
                }

                this._btnStartReleasedDisabledBorderColor = value;

                this.BtnStartReleasedDisabledBorderColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                this.OnColorChanged("BtnStartReleasedDisabledBorderColor");

                this.RaisePropertyChanged("BtnStartReleasedDisabledBorderColor");
            }
        }

        /// <summary>
        /// Entry point for typed logo background text; only parsable text moves
        /// LogoBackgroundColor.
        /// </summary>
        public String LogoBackgroundColorHex
        {
            get
            {
                return this._logoBackgroundColorHex;
            }
            set
            {
                if (this._logoBackgroundColorHex == value)
            {
                        return;
                    }

                this._logoBackgroundColorHex = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.LogoBackgroundColor = colVal;

                }


                this.RaisePropertyChanged("LogoBackgroundColorHex");
            }
        }

        /// <summary>
        /// Feeds LogoBackgroundColorHex and OnColorChanged in that order on every real change.
        /// </summary>
        public Color LogoBackgroundColor
        {
            get
            {
                return this._logoBackgroundColor;
            }
            set
            {
                if (this._logoBackgroundColor == value)
            {
                    return;
                }

                this._logoBackgroundColor = value;

                this.LogoBackgroundColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                this.OnColorChanged("LogoBackgroundColor");

                this.RaisePropertyChanged("LogoBackgroundColor");
            }
        }

        /// <summary>
        /// Invalid text leaves LogoFontColor and OnColorChanged untouched.
        /// </summary>
        public String LogoFontColorHex
        {
            get
            {
                return this._logoFontColorHex;
            }
            set
            {
                if (this._logoFontColorHex == value)
            {
                        return;
                    }

                this._logoFontColorHex = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.LogoFontColor = colVal;

                }


                this.RaisePropertyChanged("LogoFontColorHex");
            }
        }

        /// <summary>
        /// Like the other Color setters, the hex form is updated before OnColorChanged sees
        /// "LogoFontColor".
        /// </summary>
        public Color LogoFontColor
        {
            get
            {
                return this._logoFontColor;
            }
            set

            {
                if (this._logoFontColor == value)
            {
                    return;
                }

                this._logoFontColor = value;

                this.LogoFontColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                this.OnColorChanged("LogoFontColor");

                this.RaisePropertyChanged("LogoFontColor");
            }
        }
        /// <summary>
        /// Parsed text is forwarded to LogoPolylineColor; unparsable text is only stored and
        /// raised.
        /// </summary>
        public String LogoPolylineColorHex
        {
            get
            {
                return this._logoPolylineColorHex;
            }
            set
            {
                if (this._logoPolylineColorHex == value)
            {
                        return;
                    }

                this._logoPolylineColorHex = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.LogoPolylineColor = colVal;

                }


                this.RaisePropertyChanged("LogoPolylineColorHex");
            }
        }
        /// <summary>
        /// The equality check here is what ends the round trip started by LogoPolylineColorHex.
        /// </summary>
        public Color LogoPolylineColor
        {
            get
            {
                return this._logoPolylineColor;
            }
            set
            {
                if (this._logoPolylineColor == value)
            {
                    return;
                }

                this._logoPolylineColor = value;

                this.LogoPolylineColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                this.OnColorChanged("LogoPolylineColor");

                this.RaisePropertyChanged("LogoPolylineColor");
            }
        }

        /// <summary>
        /// Same pattern for the general font color; FontColor changes only when the text parses.
        /// </summary>
        public String FontColorHex
        {
            get
            {
                return this._fontColorHex;
            }
            set
            {
                if (this._fontColorHex == value)
            {
                        return;
                    }

                this._fontColorHex = value;

                Color colVal;
                if (ColorRegistry.IColorFromHex(value, out colVal) )
                {
                    this.FontColor = colVal;

                }


                this.RaisePropertyChanged("FontColorHex");
            }
        }
        /// <summary>
        /// Assigning the field before FontColorHex keeps the mutual setter calls from recursing.
        /// </summary>
        public Color FontColor
        {
            get
            {
                return this._fontColor;
            }
            set
            {
                if (this._fontColor == value)
            {
                    return;
                }

                this._fontColor = value;

                this.FontColorHex = (string)this._hexColorConverter.ConvertTo(value, typeof(string));

                // The name passed is the Color property's own name, matching the string used in
                // the notification below.
                this.OnColorChanged("FontColor");

                this.RaisePropertyChanged("FontColor");
            }
        }

    }
}
