namespace BrilaDex.GUI.ViewModels
{
    using System.Runtime.CompilerServices;
    using GalaSoft.MvvmLight;

    public partial class ColorSetupViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets or sets the disabled button background color.
        /// This color is used for button backgrounds, if they are not pressed or the mouse is hovering above.
        /// Automatically sets all other colors matching with this color.
        /// </summary>
        /// <value>
        /// The disabled button background color.
        /// </value>
        public System.Windows.Media.Color DisabledButtonBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_disabledButtonBackgroundColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.m_disabledButtonBackgroundColor.Equals(value))
                {
                    return;
                }

                this.m_disabledButtonBackgroundColor = value;
                this.DisabledButtonBackgroundColorHex = (string)this._hexColorConverter.ConvertToString(this.m_disabledButtonBackgroundColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(7446));
                this.RaisePropertyChanged(ResolveString(7446));
            }
        }

        /// <summary>
        /// Gets or sets the button down background color hex.
        /// </summary>
        /// <value>
        /// The button down background color hex.
        /// </value>
        public string ButtonDownBackgroundColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownBackgroundColorHex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownBackgroundColorHex.Equals(value))
                {
                    return;
                }

                this._buttonDownBackgroundColorHex = value;
                System.Windows.Media.Color newColor = default(System.Windows.Media.Color);
                if (TryParseHexColor(value, ref newColor))
                {
                    this.ButtonDownBackgroundColor = newColor;
                }

                this.RaisePropertyChanged(ResolveString(7508));
            }
        }

        /// <summary>
        /// Gets or sets the button down background color. Automatically sets corresponding Hex color
        /// </summary>
        /// <value>
        /// The button down background color.
        /// </value>
        public System.Windows.Media.Color ButtonDownBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownBackgroundColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownBackgroundColor.Equals(value))
                {
                    return;
                }

                this._buttonDownBackgroundColor = value;
                this.ButtonDownBackgroundColorHex = (string)this._hexColorConverter.ConvertToString(this._buttonDownBackgroundColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(7568));
                this.RaisePropertyChanged(ResolveString(7568));
            }
        }

        /// <summary>
        /// Gets or sets the button down border color hex.
        /// </summary>
        /// <value>
        /// The button down border color hex.
        /// </value>
        public string ButtonDownBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownBorderColorHex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownBorderColorHex.Equals(value))
                {
                    return;
                }

                this._buttonDownBorderColorHex = value;
                System.Windows.Media.Color newColor = default(System.Windows.Media.Color);
                if (TryParseHexColor(value, ref newColor))
                {
                    this.ButtonDownBorderColor = newColor;
                }

                this.RaisePropertyChanged(ResolveString(7622));
            }
        }

        /// <summary>
        /// Gets or sets the button down border color. Automatically sets corresponding Hex color.
        /// </summary>
        /// <value>
        /// The button down border color.
        /// </value>
        public System.Windows.Media.Color ButtonDownBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownBorderColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownBorderColor.Equals(value))
                {
                    return;
                }

                this._buttonDownBorderColor = value;
                this.ButtonDownBorderColorHex = (string)this._hexColorConverter.ConvertToString(this._buttonDownBorderColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(7674));
                this.RaisePropertyChanged(ResolveString(7674));
            }
        }

        /// <summary>
        /// Gets or sets the button down mouse over border color hex.
        /// </summary>
        /// <value>
        /// The button down mouse over border color hex.
        /// </value>
        public string ButtonDownMouseOverBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownMouseOverBorderColorHex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownMouseOverBorderColorHex.Equals(value))
                {
                    return;
                }

                this._buttonDownMouseOverBorderColorHex = value;
                System.Windows.Media.Color newColor = default(System.Windows.Media.Color);
                if (TryParseHexColor(value, ref newColor))
                {
                    this.ButtonDownMouseOverBorderColor = newColor;
                }

                this.RaisePropertyChanged(ResolveString(7720));
            }
        }

        /// <summary>
        /// Gets or sets the button down mouse over border color. Automatically sets corresponding Hex color.
        /// </summary>
        /// <value>
        /// The button down mouse over border color.
        /// </value>
        public System.Windows.Media.Color ButtonDownMouseOverBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownMouseOverBorderColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownMouseOverBorderColor.Equals(value))
                {
                    return;
                }

                this._buttonDownMouseOverBorderColor = value;
                this.ButtonDownMouseOverBorderColorHex = (string)this._hexColorConverter.ConvertToString(this._buttonDownMouseOverBorderColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(7790));
                this.RaisePropertyChanged(ResolveString(7790));
            }
        }

        /// <summary>
        /// Gets or sets the button down disabled border color hex.
        /// </summary>
        /// <value>
        /// The button down disabled border color hex.
        /// </value>
        public string ButtonDownDisabledBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownDisabledBorderColorHex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownDisabledBorderColorHex.Equals(value))
                {
                    return;
                }

                this._buttonDownDisabledBorderColorHex = value;
                System.Windows.Media.Color newColor = default(System.Windows.Media.Color);
                if (TryParseHexColor(value, ref newColor))
                {
                    this.ButtonDownDisabledBorderColor = newColor;
                }

                this.RaisePropertyChanged(ResolveString(7854));
            }
        }

        /// <summary>
        /// Gets or sets the button down disabled border color. Automatically sets corresponding Hex value.
        /// </summary>
        /// <value>
        /// The button down disabled border color.
        /// </value>
        public System.Windows.Media.Color ButtonDownDisabledBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDownDisabledBorderColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDownDisabledBorderColor.Equals(value))
                {
                    return;
                }

                this._buttonDownDisabledBorderColor = value;
                this.ButtonDownDisabledBorderColorHex = (string)this._hexColorConverter.ConvertToString(this._buttonDownDisabledBorderColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(7922));
                this.RaisePropertyChanged(ResolveString(7922));
            }
        }

        /// <summary>
        /// Gets or sets the button disabled led trigger color hex.
        /// </summary>
        /// <value>
        /// The button disabled led trigger color hex.
        /// </value>
        public string ButtonDisabledLedTriggerColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDisabledLedTriggerColorHex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDisabledLedTriggerColorHex.Equals(value))
                {
                    return;
                }

                this._buttonDisabledLedTriggerColorHex = value;
                System.Windows.Media.Color newColor = default(System.Windows.Media.Color);
                if (TryParseHexColor(value, ref newColor))
                {
                    this.ButtonDisabledLedTriggerColor = newColor;
                }

                this.RaisePropertyChanged(ResolveString(7984));
            }
        }

        /// <summary>
        /// Gets or sets the button disabled led trigger color.
        /// </summary>
        /// <value>
        /// The button disabled led trigger color.
        /// </value>
        public System.Windows.Media.Color ButtonDisabledLedTriggerColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buttonDisabledLedTriggerColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._buttonDisabledLedTriggerColor.Equals(value))
                {
                    return;
                }

                this._buttonDisabledLedTriggerColor = value;
                this.ButtonDisabledLedTriggerColorHex = (string)this._hexColorConverter.ConvertToString(this._buttonDisabledLedTriggerColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(8052));
                this.RaisePropertyChanged(ResolveString(8052));
            }
        }

        /// <summary>
        /// Gets or sets the group box border color hex.
        /// </summary>
        /// <value>
        /// The group box border color hex.
        /// </value>
        public string GroupBoxBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._groupBoxBorderColorHex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._groupBoxBorderColorHex.Equals(value))
                {
                    return;
                }

                this._groupBoxBorderColorHex = value;
                System.Windows.Media.Color newColor = default(System.Windows.Media.Color);
                if (TryParseHexColor(value, ref newColor))
                {
                    this.GroupBoxBorderColor = newColor;
                }

                this.RaisePropertyChanged(ResolveString(8114));
            }
        }

        /// <summary>
        /// Gets or sets the group box border color.
        /// </summary>
        /// <value>
        /// The group box border color.
        /// </value>
        public System.Windows.Media.Color GroupBoxBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._groupBoxBorderColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._groupBoxBorderColor.Equals(value))
                {
                    return;
                }

                this._groupBoxBorderColor = value;
                this.GroupBoxBorderColorHex = (string)this._hexColorConverter.ConvertToString(this._groupBoxBorderColor);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(8162));
                this.RaisePropertyChanged(ResolveString(8162));
            }
        }
    }
}
