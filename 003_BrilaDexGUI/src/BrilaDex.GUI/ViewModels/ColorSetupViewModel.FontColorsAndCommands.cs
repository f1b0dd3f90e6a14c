/*
 * Part of the color setup view model: it holds the editable font and tab-header colors, each as a
 * pair of properties, one holding hex text and one holding a Color, kept in step with each other.
 * Setting the text tries to parse it and pushes any result into the Color; setting the Color
 * formats it through _hexColorConverter and pushes the text back. Only the Color setters call
 * NotifyColorHasChanged, so changes made through either side reach it once the parsed Color
 * differs from the stored one. It also exposes four window and file commands and two handlers that
 * set or clear the same two flags on _clientVisualState.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Shared;
using System.ServiceModel;


using System.Media;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {


        #region Font Colors in Controls

        /// <summary>
        /// Hex text side of the disabled font color; the same pattern is repeated for every other
        /// color pair below.
        /// </summary>
        public string DisabledFontColorHex
        {
            get
            {
                return _disabledFontColorHex;
            }
            set
            {
                // Equal text returns at once, which also stops the back-call made from
                // DisabledFontColor when the formatted text matches what is already stored.
                if (this._disabledFontColorHex == value)
                {
                    return;
                }

                // The field is stored before the Color is set, so that when DisabledFontColor
                // writes its formatted text back here, the equality check above can end the round
                // trip instead of looping.
                this._disabledFontColorHex = value;
                Color temp_color;
                // Text that does not parse is still stored and announced, but the Color keeps its
                // previous value, so the two sides may disagree until valid text is entered.
                if (ColorFromHexString(value, out temp_color))
                {
                    DisabledFontColor = temp_color;
                }
                RaisePropertyChanged("DisabledFontColorHex");
            }
        }

        public Color DisabledFontColor
        {
            get
            {
                return _disabledFontColor;
            }
            set
            {
                // Color is a struct, so Equals compares its channel values; an equal color ends
                // the cycle started from the hex setter.
                if (this._disabledFontColor.Equals(value))
                {
                    return;
                }

                // Stored first so that the nested hex setter, on parsing the formatted text back,
                // hands this setter an equal Color and returns early.
                this._disabledFontColor = value;
                // Trace for text T typed into the hex box: the hex setter stores T and parses it
                // to color C; this setter stores C and formats it to text F; if F equals T the hex
                // setter returns early, otherwise it stores F in place of T, parses F, and calls
                // this setter with a color that returns early if it equals C.
                DisabledFontColorHex = _hexColorConverter.ConvertToString(value);
                // Raised only when the Color actually changes, so identical edits do not reach
                // NotifyColorHasChanged.
                NotifyColorHasChanged("DisabledFontColor");
                RaisePropertyChanged("DisabledFontColor");
            }
        }

        public string AxisFontColorHex
        {
            get
            {
                return _axisFontColorHex;
            }
            set
            {
                if (this._axisFontColorHex == value)
                {
                    return;
                }
                this._axisFontColorHex = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    // As with the disabled font color, only text that parses moves AxisFontColor;
                    // other text is kept but not applied.
                    AxisFontColor = temp_color;
                }
                RaisePropertyChanged("AxisFontColorHex");
            }
        }

        public Color AxisFontColor
        {
            get
            {
                return _axisFontColor;
            }
            set
            {
                if (this._axisFontColor.Equals(value))
                {
                    return;
                }

                this._axisFontColor = value;
                // The formatted text may replace what was typed into AxisFontColorHex, so the text
                // box can be rewritten after the user enters a color.
                AxisFontColorHex = _hexColorConverter.ConvertToString(value);
                NotifyColorHasChanged("AxisFontColor");
                RaisePropertyChanged("AxisFontColor");
            }
        }

        public string AxisDisabledFontColorHex
        {
            get
            {
                return _axisDisabledFontColorHex;
            }
            set
            {
                if (this._axisDisabledFontColorHex == value)
                {
                    return;
                }

                // Must come before the parse for the same reason as in DisabledFontColorHex: the
                // Color setter writes text back into this property.
                this._axisDisabledFontColorHex = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    AxisDisabledFontColor = temp_color;
                }
                RaisePropertyChanged("AxisDisabledFontColorHex");
            }
        }

        public Color AxisDisabledFontColor
        {
            get
            {
                return _axisDisabledFontColor;
            }
            set
            {
                if (this._axisDisabledFontColor.Equals(value))
                {
                    return;
                }

                this._axisDisabledFontColor = value;
                AxisDisabledFontColorHex = _hexColorConverter.ConvertToString(value);
                NotifyColorHasChanged("AxisDisabledFontColor");
                RaisePropertyChanged("AxisDisabledFontColor");
            }
        }

        public string AxisReadonlyFontColorHex
        {
            get
            {
                return _axisReadonlyFontColorHex;
            }
            set
            {
                if (this._axisReadonlyFontColorHex == value)
                {
                    return;
                }

                // Assigned ahead of the Color update so the round trip through
                // AxisReadonlyFontColor stops at the equality guard.
                this._axisReadonlyFontColorHex = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    AxisReadonlyFontColor = temp_color;
                }
                RaisePropertyChanged("AxisReadonlyFontColorHex");
            }
        }

        public Color AxisReadonlyFontColor
        {
            get
            {
                return _axisReadonlyFontColor;
            }
            set
            {
                if (this._axisReadonlyFontColor.Equals(value))
                {
                    return;
                }

                this._axisReadonlyFontColor = value;
                AxisReadonlyFontColorHex = _hexColorConverter.ConvertToString(value);
                NotifyColorHasChanged("AxisReadonlyFontColor");
                RaisePropertyChanged("AxisReadonlyFontColor");
            }
        }

        #endregion

        #region TabControl Colors

        /// <summary>
        /// Tab header colors use the same two-way text and Color pairing as the font colors above.
        /// </summary>
        public string TabControlHeaderMouseOverColorHex
        {
            get
            {
                return _tabControlHeaderMouseOverColorHex;
            }
            set
            {
                if (this._tabControlHeaderMouseOverColorHex == value)
                {
                    return;
                }
                // Stored before the Color is updated so the text written back by
                // TabControlHeaderMouseOverColor is caught by the equality guard.
                this._tabControlHeaderMouseOverColorHex = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    TabControlHeaderMouseOverColor = temp_color;
                }
                RaisePropertyChanged("TabControlHeaderMouseOverColorHex");
            }
        }

        public Color TabControlHeaderMouseOverColor
        {
            get
            {
                return _tabControlHeaderMouseOverColor;
            }
            set
            {
                if (this._tabControlHeaderMouseOverColor.Equals(value))
                {
                    return;
                }

                this._tabControlHeaderMouseOverColor = value;
                // Pushes the formatted text back to the hex side, which stops when it equals the
                // stored text.
                TabControlHeaderMouseOverColorHex = _hexColorConverter.ConvertToString(value);
                NotifyColorHasChanged("TabControlHeaderMouseOverColor");
                RaisePropertyChanged("TabControlHeaderMouseOverColor");
            }
        }


        public string TabControlHeaderColorHex
        {
            get
            {
                return _tabControlHeaderColorHex;
            }
            set
            {
                if (this._tabControlHeaderColorHex == value)
                {
                    return;
                }

                // Same ordering rule as the other hex setters: store first, then apply the parsed
                // Color.
                this._tabControlHeaderColorHex = value;
                Color temp_color;
                if (ColorFromHexString(value, out temp_color))
                {
                    TabControlHeaderColor = temp_color;
                }
                RaisePropertyChanged("TabControlHeaderColorHex");
            }
        }

        public Color TabControlHeaderColor
        {
            get
            {
                return _tabControlHeaderColor;
            }
            set
            {
                if (this._tabControlHeaderColor.Equals(value))
                {
                    return;
                }

                this._tabControlHeaderColor = value;
                // Keeps TabControlHeaderColorHex in step with the picked Color, which may rewrite
                // the text that was typed.
                TabControlHeaderColorHex = _hexColorConverter.ConvertToString(value);
                NotifyColorHasChanged("TabControlHeaderColor");
                RaisePropertyChanged("TabControlHeaderColor");
            }
        }

        #endregion

        /// <summary>
        /// The command properties have private setters, so only this class can replace a command;
        /// the view can only bind to and read them.
        /// </summary>
        public ICommand WindowLoadedCommand
        {
            get { return _windowLoadedCommand; }
            private set { _windowLoadedCommand = value; }
        }

        public ICommand WindowClosingCommand
        {
            get { return _windowClosingCommand; }
            private set { _windowClosingCommand = value; }
        }

        public ICommand SaveColorsToFileCommand
        {
            get { return _saveColorsToFileCommand; }
            private set { _saveColorsToFileCommand = value; }
        }

        public ICommand LoadColorsFromFileCommand
        {
            get { return _loadColorsFromFileCommand; }
            private set { _loadColorsFromFileCommand = value; }
        }


        /// <summary>
        /// Sets both visual-state flags when the window loads; the event arguments are not read.
        /// </summary>
        private void OnWindowLoaded(System.Windows.RoutedEventArgs routedEventArgs)
        {
            this._clientVisualState.ChildWindowOpened = true;
            this._clientVisualState.ControlInput = true;
        }

        /// <summary>
        /// Clears both flags set in OnWindowLoaded, returning _clientVisualState to its state from
        /// before the window opened.
        /// </summary>
        private void OnWindowClosing()
        {
            this._clientVisualState.ChildWindowOpened = false;
            this._clientVisualState.ControlInput = false;
        }
    }
}
