/*
 * Keeps paired text and Color properties for the on/off icon and stop button colors in step for
 * data binding. Setting a hex string stores it, parses it with ParseStringToColor and, on success,
 * assigns the matching Color property. Setting a Color writes the converter's text back into the
 * hex property, calls OnColorChanged with the color property's name and raises its change notice.
 * The two setters call each other, and the equality check at the top of each is what ends that
 * loop. The hex setters all follow the same steps, as do the Color setters.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region Public Properties

        /// <summary>
        /// Text form of the icon's off color. Its field can hold text that does not parse, and then
        /// it no longer matches BtnOnOffIconOffColor.
        /// </summary>
        public string BtnOnOffIconOffColorHex
        {
            get { return _btnOnOffIconOffColorHex; }

            set
            {
                // Returning on equal text is what ends the round trip when the Color setter writes
                // the converter's text back into this property.
                if (_btnOnOffIconOffColorHex == value)
                {
                    return;
                }
                // The text is stored before parsing, so invalid input stays in place while the
                // color keeps its last valid value.
                _btnOnOffIconOffColorHex = value;

                Color color = default(Color);
                // ParseStringToColor fills color through ref and reports success. The
                // default(Color) start value exists only so the variable can be passed by ref.
                if (!ParseStringToColor(value, ref color))
                {
                    // On a parse failure the Color property's notice is still raised, so bindings
                    // reread the color, which is unchanged.
                    RaisePropertyChanged(() => BtnOnOffIconOffColor);
                    return;
                }
                // Assigning through the property rather than the field runs its setter, which
                // calls OnColorChanged and rewrites this hex text in the converter's format.
                BtnOnOffIconOffColor = color;
                RaisePropertyChanged(() => BtnOnOffIconOffColor);
            }
        }

        /// <summary>
        /// Color form of the setting, and the only place OnColorChanged is called for it.
        /// </summary>
        public Color BtnOnOffIconOffColor
        {
            get { return _btnOnOffIconOffColor; }

            set
            {
                // Equal colors return here. A hex edit that parses to the current color, such as
                // the converter's own rewritten text, therefore triggers no second OnColorChanged.
                if (_btnOnOffIconOffColor == value)
                {
                    return;
                }
                _btnOnOffIconOffColor = value;
                // Writing the hex back re-enters the hex setter. If the text matches, that setter
                // returns at once. Otherwise it parses the text to the same color, and this setter
                // stops at its equality check. For example, text that parses to red but differs
                // from the converter's output is replaced by that output.
                BtnOnOffIconOffColorHex = _hexColorConverter.ConvertToString(value);
                // The name passed is the Color property's, not the hex property's. The field
                // already holds the new value when OnColorChanged runs.
                OnColorChanged("BtnOnOffIconOffColor");
                RaisePropertyChanged(() => BtnOnOffIconOffColor);
            }
        }

        /// <summary>
        /// Text form of the icon's on color, with the same store-parse-assign steps as the off
        /// color.
        /// </summary>
        public string BtnOnOffIconOnColorHex
        {
            get { return _btnOnOffIconOnColorHex; }

            set
            {
                if (_btnOnOffIconOnColorHex == value)
                {
                    return;
                }
                _btnOnOffIconOnColorHex = value;

                Color color = default(Color);
                if (!ParseStringToColor(value, ref color))
                {
                    RaisePropertyChanged(() => BtnOnOffIconOnColor);
                    return;
                }
                BtnOnOffIconOnColor = color;
                RaisePropertyChanged(() => BtnOnOffIconOnColor);
            }
        }

        /// <summary>
        /// Setting this color rewrites BtnOnOffIconOnColorHex and then calls OnColorChanged with
        /// this property's name.
        /// </summary>
        public Color BtnOnOffIconOnColor
        {
            get { return _btnOnOffIconOnColor; }

            set
            {
                if (_btnOnOffIconOnColor == value)
                {
                    return;
                }
                _btnOnOffIconOnColor = value;
                BtnOnOffIconOnColorHex = _hexColorConverter.ConvertToString(value);
                OnColorChanged("BtnOnOffIconOnColor");
                RaisePropertyChanged(() => BtnOnOffIconOnColor);
            }
        }

        /// <summary>
        /// Text form of the stop button's pressed background. Unparsable text is kept, but the
        /// color does not change.
        /// </summary>
        public string BtnStopPressedBackgroundColorHex
        {
            get { return _btnStopPressedBackgroundColorHex; }

            set
            {
                if (_btnStopPressedBackgroundColorHex == value)
                {
                    return;
                }
                _btnStopPressedBackgroundColorHex = value;

                Color color = default(Color);
                if (!ParseStringToColor(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopPressedBackgroundColor);
                    return;
                }
                BtnStopPressedBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopPressedBackgroundColor);
            }
        }

        /// <summary>
        /// Pressed background color. Its setter syncs BtnStopPressedBackgroundColorHex before
        /// calling OnColorChanged.
        /// </summary>
        public Color BtnStopPressedBackgroundColor
        {
            get { return _btnStopPressedBackgroundColor; }

            set
            {
                if (_btnStopPressedBackgroundColor == value)
                {
                    return;
                }
                _btnStopPressedBackgroundColor = value;
                BtnStopPressedBackgroundColorHex = _hexColorConverter.ConvertToString(value);
                OnColorChanged("BtnStopPressedBackgroundColor");
                RaisePropertyChanged(() => BtnStopPressedBackgroundColor);
            }
        }

        /// <summary>
        /// Text form of the pressed background under the mouse, following the same
        /// parse-then-assign flow.
        /// </summary>
        public string BtnStopPressedMouseOverBackgroundColorHex
        {
            get { return _btnStopPressedMouseOverBackgroundColorHex; }

            set
            {
                if (_btnStopPressedMouseOverBackgroundColorHex == value)
                {
                    return;
                }
                _btnStopPressedMouseOverBackgroundColorHex = value;

                Color color = default(Color);
                if (!ParseStringToColor(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopPressedMouseOverBackgroundColor);
                    return;
                }
                BtnStopPressedMouseOverBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopPressedMouseOverBackgroundColor);
            }
        }

        /// <summary>
        /// Setting this color rewrites BtnStopPressedMouseOverBackgroundColorHex and then calls
        /// OnColorChanged with this property's name.
        /// </summary>
        public Color BtnStopPressedMouseOverBackgroundColor
        {
            get { return _btnStopPressedMouseOverBackgroundColor; }

            set
            {
                if (_btnStopPressedMouseOverBackgroundColor == value)
                {
                    return;
                }
                _btnStopPressedMouseOverBackgroundColor = value;
                BtnStopPressedMouseOverBackgroundColorHex = _hexColorConverter.ConvertToString(value);
                OnColorChanged("BtnStopPressedMouseOverBackgroundColor");
                RaisePropertyChanged(() => BtnStopPressedMouseOverBackgroundColor);
            }
        }

        /// <summary>
        /// Text form of the pressed border color.
        /// </summary>
        public string BtnStopPressedBorderColorHex
        {
            get { return _btnStopPressedBorderColorHex; }

            set
            {
                if (_btnStopPressedBorderColorHex == value)
                {
                    return;
                }
                _btnStopPressedBorderColorHex = value;

                Color color = default(Color);
                if (!ParseStringToColor(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopPressedBorderColor);
                    return;
                }
                BtnStopPressedBorderColor = color;
                RaisePropertyChanged(() => BtnStopPressedBorderColor);
            }
        }

        /// <summary>
        /// Pressed border color. The hex write-back at the next step re-enters
        /// BtnStopPressedBorderColorHex, which stops at its own equality check or at this one.
        /// </summary>
        public Color BtnStopPressedBorderColor
        {
            get { return _btnStopPressedBorderColor; }

            set
            {
                if (_btnStopPressedBorderColor == value)
                {
                    return;
                }
                _btnStopPressedBorderColor = value;
                BtnStopPressedBorderColorHex = _hexColorConverter.ConvertToString(value);
                OnColorChanged("BtnStopPressedBorderColor");
                RaisePropertyChanged(() => BtnStopPressedBorderColor);
            }
        }

        /// <summary>
        /// Text form of the released background color.
        /// </summary>
        public string BtnStopReleasedBackgroundColorHex
        {
            get { return _btnStopReleasedBackgroundColorHex; }

            set
            {
                if (_btnStopReleasedBackgroundColorHex == value)
                {
                    return;
                }
                _btnStopReleasedBackgroundColorHex = value;

                Color color = default(Color);
                if (!ParseStringToColor(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopReleasedBackgroundColor);
                    return;
                }
                BtnStopReleasedBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopReleasedBackgroundColor);
            }
        }

        /// <summary>
        /// Released background color. Its setter syncs the hex text, then calls OnColorChanged.
        /// </summary>
        public Color BtnStopReleasedBackgroundColor
        {
            get { return _btnStopReleasedBackgroundColor; }

            set
            {
                if (_btnStopReleasedBackgroundColor == value)
                {
                    return;
                }
                _btnStopReleasedBackgroundColor = value;
                BtnStopReleasedBackgroundColorHex = _hexColorConverter.ConvertToString(value);
                OnColorChanged("BtnStopReleasedBackgroundColor");
                RaisePropertyChanged(() => BtnStopReleasedBackgroundColor);
            }
        }

        /// <summary>
        /// Text form of the released background under the mouse. Only a successful parse moves the
        /// color value.
        /// </summary>
        public string BtnStopReleasedMouseOverBackgroundColorHex
        {
            get { return _btnStopReleasedMouseOverBackgroundColorHex; }

            set
            {
                if (_btnStopReleasedMouseOverBackgroundColorHex == value)
                {
                    return;
                }
                _btnStopReleasedMouseOverBackgroundColorHex = value;

                Color color = default(Color);
                if (!ParseStringToColor(value, ref color))
                {
                    RaisePropertyChanged(() => BtnStopReleasedMouseOverBackgroundColor);
                    return;
                }
                // Assigns the parsed color through the BtnStopReleasedMouseOverBackgroundColor
                // property setter rather than a field, as the other pairs do.
                BtnStopReleasedMouseOverBackgroundColor = color;
                RaisePropertyChanged(() => BtnStopReleasedMouseOverBackgroundColor);
            }
        }
        #endregion
    }
}
