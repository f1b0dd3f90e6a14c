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
                return this.DEJIJFLGMHJDPPINGBFKDKDMCDEDKOIIEDJB;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.DEJIJFLGMHJDPPINGBFKDKDMCDEDKOIIEDJB.Equals(value))
                {
                    return;
                }

                this.DEJIJFLGMHJDPPINGBFKDKDMCDEDKOIIEDJB = value;
                this.DisabledButtonBackgroundColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.DEJIJFLGMHJDPPINGBFKDKDMCDEDKOIIEDJB);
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
                return this.ELBDBPHLIOICPIDKJCNFFCHNPNGFFHFBNGMG;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.ELBDBPHLIOICPIDKJCNFFCHNPNGFFHFBNGMG.Equals(value))
                {
                    return;
                }

                this.ELBDBPHLIOICPIDKJCNFFCHNPNGFFHFBNGMG = value;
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
                return this.AGGCKONCJPDADLJIHBCIALMLMFGFOACHIHJN;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.AGGCKONCJPDADLJIHBCIALMLMFGFOACHIHJN.Equals(value))
                {
                    return;
                }

                this.AGGCKONCJPDADLJIHBCIALMLMFGFOACHIHJN = value;
                this.ButtonDownBackgroundColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.AGGCKONCJPDADLJIHBCIALMLMFGFOACHIHJN);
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
                return this.ABIHIDIDJDLKJNOFOLPKOECMDBPIPDPGPLGC;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.ABIHIDIDJDLKJNOFOLPKOECMDBPIPDPGPLGC.Equals(value))
                {
                    return;
                }

                this.ABIHIDIDJDLKJNOFOLPKOECMDBPIPDPGPLGC = value;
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
                return this.MPGHHIADOCAEADEAJOBOBNHJFEMMPOEIGGFP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.MPGHHIADOCAEADEAJOBOBNHJFEMMPOEIGGFP.Equals(value))
                {
                    return;
                }

                this.MPGHHIADOCAEADEAJOBOBNHJFEMMPOEIGGFP = value;
                this.ButtonDownBorderColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.MPGHHIADOCAEADEAJOBOBNHJFEMMPOEIGGFP);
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
                return this.AHLKELOFAFOFLCDENMNJLNCLANLDCFPLNAHP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.AHLKELOFAFOFLCDENMNJLNCLANLDCFPLNAHP.Equals(value))
                {
                    return;
                }

                this.AHLKELOFAFOFLCDENMNJLNCLANLDCFPLNAHP = value;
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
                return this.MKDAAPKHMNBEIPCJAJHMBEGOHKCBIGGPKEBP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.MKDAAPKHMNBEIPCJAJHMBEGOHKCBIGGPKEBP.Equals(value))
                {
                    return;
                }

                this.MKDAAPKHMNBEIPCJAJHMBEGOHKCBIGGPKEBP = value;
                this.ButtonDownMouseOverBorderColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.MKDAAPKHMNBEIPCJAJHMBEGOHKCBIGGPKEBP);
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
                return this.ACHDKNHEAHEDNIKFAPJNKAKOEPBBKECCEKEG;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.ACHDKNHEAHEDNIKFAPJNKAKOEPBBKECCEKEG.Equals(value))
                {
                    return;
                }

                this.ACHDKNHEAHEDNIKFAPJNKAKOEPBBKECCEKEG = value;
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
                return this.GMMMCAFDLBKCFCMAOCLEBOCMPMFMOAEICNEE;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.GMMMCAFDLBKCFCMAOCLEBOCMPMFMOAEICNEE.Equals(value))
                {
                    return;
                }

                this.GMMMCAFDLBKCFCMAOCLEBOCMPMFMOAEICNEE = value;
                this.ButtonDownDisabledBorderColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.GMMMCAFDLBKCFCMAOCLEBOCMPMFMOAEICNEE);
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
                return this.JJOAGLHEKBJFDGADHKHEBAHCALBBGLILAGLK;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.JJOAGLHEKBJFDGADHKHEBAHCALBBGLILAGLK.Equals(value))
                {
                    return;
                }

                this.JJOAGLHEKBJFDGADHKHEBAHCALBBGLILAGLK = value;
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
                return this.MHLAKAENODEAPHKMDANDOCOALNECHEGOBGLC;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.MHLAKAENODEAPHKMDANDOCOALNECHEGOBGLC.Equals(value))
                {
                    return;
                }

                this.MHLAKAENODEAPHKMDANDOCOALNECHEGOBGLC = value;
                this.ButtonDisabledLedTriggerColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.MHLAKAENODEAPHKMDANDOCOALNECHEGOBGLC);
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
                return this.MADOOPNBBPNBOBFNGCNCFEJFLHILKFMAJMOP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.MADOOPNBBPNBOBFNGCNCFEJFLHILKFMAJMOP.Equals(value))
                {
                    return;
                }

                this.MADOOPNBBPNBOBFNGCNCFEJFLHILKFMAJMOP = value;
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
                return this.OEOGKIIKJNPKLGNBHLBDGNMKIBJCHFBPGBBB;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.OEOGKIIKJNPKLGNBHLBDGNMKIBJCHFBPGBBB.Equals(value))
                {
                    return;
                }

                this.OEOGKIIKJNPKLGNBHLBDGNMKIBJCHFBPGBBB = value;
                this.GroupBoxBorderColorHex = (string)this.LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertToString(this.OEOGKIIKJNPKLGNBHLBDGNMKIBJCHFBPGBBB);
                this.ChangeOtherColorsAccordingToDisabledButtonBackgroundColor(ResolveString(8162));
                this.RaisePropertyChanged(ResolveString(8162));
            }
        }
    }
}
