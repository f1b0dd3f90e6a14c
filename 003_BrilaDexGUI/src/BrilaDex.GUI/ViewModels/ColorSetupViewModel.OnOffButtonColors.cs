/*
 * Pairs each on/off-button color state with a hex-text property and a Color property that keep
 * each other in step. Writing valid hex text parses it into the matching Color property. Writing a
 * Color writes the converter's text back into the hex property, then calls TestForEnableSafeButton
 * with the property name and raises change notification. Each setter stores its field before
 * updating its partner. The two updates therefore meet an equality guard and stop instead of
 * looping.
 */
using GalaSoft.MvvmLight;
using System.Runtime.CompilerServices;
using System.Windows.Media;


namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region Properties and Fields

        #region Hex Strings

        public string BtnOnOffReleasedMouseOverBackgroundColorHex
        {
            // NoInlining keeps each accessor a separate method that the JIT will not fold into its
            // callers; every accessor below carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedMouseOverBackgroundColorHex; }
            // The text is stored and announced even when HexStringToColor rejects it, so the bound
            // color keeps its last valid value while the box shows the unparsed text. Storing
            // before the color update matters: when the color setter writes its converted text
            // back, an equal string returns at the first guard.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedMouseOverBackgroundColorHex == value) return; _btnOnOffReleasedMouseOverBackgroundColorHex = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedMouseOverBackgroundColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedMouseOverBackgroundColorHex)); }
        }
        /// <summary>
        /// Same pattern as above. For example, entering text that parses to a new border color sets
        /// BtnOnOffReleasedBorderColor, which writes the converter's string back here. Identical
        /// text stops at the equality check. Different formatting replaces the field and parses
        /// once more, and that pass stops at the color guard when the color matches.
        /// </summary>
        public string BtnOnOffReleasedBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedBorderColorHex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedBorderColorHex == value) return; _btnOnOffReleasedBorderColorHex = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedBorderColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedBorderColorHex)); }
        }

        /// <summary>
        /// The hex-to-color path for the pressed, disabled background; invalid text leaves
        /// BtnOnOffPressedDisabledBackgroundColor unchanged.
        /// </summary>
        public string BtnOnOffPressedDisabledBackgroundColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffPressedDisabledBackgroundColorHex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffPressedDisabledBackgroundColorHex == value) return; _btnOnOffPressedDisabledBackgroundColorHex = value; if (HexStringToColor(value, out Color color)) { BtnOnOffPressedDisabledBackgroundColor = color; } RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBackgroundColorHex)); }
        }
        /// <summary>
        /// The hex-to-color path for the pressed, disabled border, with the same early return on
        /// equal text.
        /// </summary>
        public string BtnOnOffPressedDisabledBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffPressedDisabledBorderColorHex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffPressedDisabledBorderColorHex == value) return; _btnOnOffPressedDisabledBorderColorHex = value; if (HexStringToColor(value, out Color color)) { BtnOnOffPressedDisabledBorderColor = color; } RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBorderColorHex)); }
        }

        /// <summary>
        /// The hex-to-color path for the released, disabled background.
        /// </summary>
        public string BtnOnOffReleasedDisabledBackgroundColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedDisabledBackgroundColorHex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedDisabledBackgroundColorHex == value) return; _btnOnOffReleasedDisabledBackgroundColorHex = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedDisabledBackgroundColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBackgroundColorHex)); }
        }
        /// <summary>
        /// The hex-to-color path for the released, disabled border.
        /// </summary>
        public string BtnOnOffReleasedDisabledBorderColorHex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedDisabledBorderColorHex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedDisabledBorderColorHex == value) return; _btnOnOffReleasedDisabledBorderColorHex = value; if (HexStringToColor(value, out Color color)) { BtnOnOffReleasedDisabledBorderColor = color; } RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBorderColorHex)); }
        }

        #endregion // Hex Strings

        #region Colors

        /// <summary>
        /// Unlike the others, this color pushes its text into BtnOnOffReleasedBackgroundColorHex,
        /// which has no setter in this part of the class.
        /// </summary>
        public Color BtnOnOffReleasedBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedBackgroundColor; }
            // The field is assigned before the hex property is set, so the hex setter's call back
            // into this setter sees an equal color and returns. TestForEnableSafeButton runs only
            // on a real change, after the hex text is in place.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedBackgroundColor == value) return; _btnOnOffReleasedBackgroundColor = value; BtnOnOffReleasedBackgroundColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedBackgroundColor)); }
        }

        /// <summary>
        /// The color-to-hex path for the released mouse-over background; an unchanged color skips
        /// the text update, the button test and the notification.
        /// </summary>
        public Color BtnOnOffReleasedMouseOverBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedMouseOverBackgroundColor; }
            // Change notification is raised last, after the hex property has already raised its
            // own.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedMouseOverBackgroundColor == value) return; _btnOnOffReleasedMouseOverBackgroundColor = value; BtnOnOffReleasedMouseOverBackgroundColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedMouseOverBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedMouseOverBackgroundColor)); }
        }

        /// <summary>
        /// The color-to-hex path for the released border, the partner of
        /// BtnOnOffReleasedBorderColorHex.
        /// </summary>
        public Color BtnOnOffReleasedBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedBorderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedBorderColor == value) return; _btnOnOffReleasedBorderColor = value; BtnOnOffReleasedBorderColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedBorderColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedBorderColor)); }
        }


        /// <summary>
        /// The color-to-hex path for the pressed, disabled background.
        /// </summary>
        public Color BtnOnOffPressedDisabledBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffPressedDisabledBackgroundColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffPressedDisabledBackgroundColor == value) return; _btnOnOffPressedDisabledBackgroundColor = value; BtnOnOffPressedDisabledBackgroundColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffPressedDisabledBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBackgroundColor)); }
        }


        /// <summary>
        /// The color-to-hex path for the pressed, disabled border.
        /// </summary>
        public Color BtnOnOffPressedDisabledBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffPressedDisabledBorderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffPressedDisabledBorderColor == value) return; _btnOnOffPressedDisabledBorderColor = value; BtnOnOffPressedDisabledBorderColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffPressedDisabledBorderColor)); RaisePropertyChanged(nameof(BtnOnOffPressedDisabledBorderColor)); }
        }


        /// <summary>
        /// The color-to-hex path for the released, disabled background.
        /// </summary>
        public Color BtnOnOffReleasedDisabledBackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedDisabledBackgroundColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedDisabledBackgroundColor == value) return; _btnOnOffReleasedDisabledBackgroundColor = value; BtnOnOffReleasedDisabledBackgroundColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedDisabledBackgroundColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBackgroundColor)); }
        }

        /// <summary>
        /// The color-to-hex path for the released, disabled border.
        /// </summary>
        public Color BtnOnOffReleasedDisabledBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _btnOnOffReleasedDisabledBorderColor; }
            // The same order holds here: store, write the hex text, call TestForEnableSafeButton
            // with this property's name, then notify.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (_btnOnOffReleasedDisabledBorderColor == value) return; _btnOnOffReleasedDisabledBorderColor = value; BtnOnOffReleasedDisabledBorderColorHex = _hexColorConverter.ConvertToString(value); TestForEnableSafeButton(nameof(BtnOnOffReleasedDisabledBorderColor)); RaisePropertyChanged(nameof(BtnOnOffReleasedDisabledBorderColor)); }
        }

        #endregion // Colors

        #endregion // Properties and Fields
    }
}
