/*
 * Holds three background colours, each as a pair of hex text and a WPF Color, and keeps both
 * halves of each pair in step whichever one a binding writes. Setting the text stores it, and only
 * when TryParseColor accepts it, pushes the parsed value into the Color property. Setting the
 * Color stores it, rewrites the text through the shared ColorConverter, calls OnColorChanged with
 * the property's name and raises change notification. Every setter returns early when the new
 * value equals the stored one, and that is what stops each pair's two setters from calling each
 * other without end.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using VisualizationControl;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Core;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BrilaDex.GUI.ViewModels
{
	public partial class ColorSetupViewModel : ViewModelBase
	{
		/// <summary>
		/// Text and Color fields come in pairs: the hex string holds what the user typed or what
		/// the converter produced, and the Color holds the last value that parsed.
		/// </summary>
		private string primaryBackgroundColorHex;

		private System.Windows.Media.Color primaryBackgroundColor;

		private string secondaryBackgroundHex;

		private System.Windows.Media.Color secondaryBackgroundColor;

		private string disabledPrimaryBackgroundColorHex;

		private System.Windows.Media.Color disabledPrimaryBackgroundColor;

		/// <summary>
		/// The numbered fields keep the same text-then-Color pair layout as the named pairs above.
		/// </summary>
		private string colorHex4;

		private System.Windows.Media.Color color4;

		private string colorHex5;

		private System.Windows.Media.Color color5;

		private string colorHex6;

		private System.Windows.Media.Color color6;

		private string colorHex7;

		private System.Windows.Media.Color color7;

		private string colorHex8;

		private System.Windows.Media.Color color8;

		private string colorHex9;

		private System.Windows.Media.Color color9;

		private string colorHex10;

		private System.Windows.Media.Color color10;

		private string colorHex11;

		private System.Windows.Media.Color color11;

		private string colorHex12;

		private System.Windows.Media.Color color12;

		private string colorHex13;

		private System.Windows.Media.Color color13;

		private string colorHex14;

		private System.Windows.Media.Color color14;

		private string colorHex15;

		private System.Windows.Media.Color color15;

		private string colorHex16;

		private System.Windows.Media.Color color16;

		private string colorHex17;

		private System.Windows.Media.Color color17;

		private string colorHex18;

		private System.Windows.Media.Color color18;

		private string colorHex19;

		private System.Windows.Media.Color color19;

		private string colorHex20;

		private System.Windows.Media.Color color20;

		private string colorHex21;

		private System.Windows.Media.Color color21;

		private string colorHex22;

		private System.Windows.Media.Color color22;

		private string colorHex23;

		private System.Windows.Media.Color color23;

		private string colorHex24;

		private System.Windows.Media.Color color24;

		private string colorHex25;

		private System.Windows.Media.Color color25;

		private string colorHex26;

		private System.Windows.Media.Color color26;

		private string colorHex27;

		private System.Windows.Media.Color color27;

		private string colorHex28;

		private System.Windows.Media.Color color28;

		private string colorHex29;

		private System.Windows.Media.Color color29;

		private string colorHex30;

		private System.Windows.Media.Color color30;

		private string colorHex31;

		private System.Windows.Media.Color color31;

		private string colorHex32;

		private System.Windows.Media.Color color32;

		private string colorHex33;

		private System.Windows.Media.Color color33;

		private string colorHex34;

		private System.Windows.Media.Color color34;

		private string colorHex35;

		private System.Windows.Media.Color color35;

		private string colorHex36;

		private System.Windows.Media.Color color36;

		private string colorHex37;

		private System.Windows.Media.Color color37;

		private string colorHex38;

		private System.Windows.Media.Color color38;

		private string colorHex39;

		private System.Windows.Media.Color color39;

		private string colorHex40;

		private System.Windows.Media.Color color40;

		private string colorHex41;

		private System.Windows.Media.Color color41;

		private string colorHex42;

		private System.Windows.Media.Color color42;

		private string colorHex43;

		private System.Windows.Media.Color color43;

		private string colorHex44;

		private System.Windows.Media.Color color44;

		private string colorHex45;

		private System.Windows.Media.Color color45;

		private string colorHex46;

		private System.Windows.Media.Color color46;

		private string colorHex47;

		private System.Windows.Media.Color color47;

		private string colorHex48;

		private System.Windows.Media.Color color48;

		private string colorHex49;

		private System.Windows.Media.Color color49;

		private string colorHex50;

		private System.Windows.Media.Color color50;

		private string colorHex51;

		private System.Windows.Media.Color color51;

		private string colorHex52;

		private System.Windows.Media.Color color52;

		private string colorHex53;

		private System.Windows.Media.Color color53;

		private string colorHex54;

		private System.Windows.Media.Color color54;

		private string colorHex55;

		private System.Windows.Media.Color color55;

		private string colorHex56;

		private System.Windows.Media.Color color56;

		private string colorHex57;

		private System.Windows.Media.Color color57;

		private string colorHex58;

		private System.Windows.Media.Color color58;

		private string colorHex59;

		private System.Windows.Media.Color color59;

		private string colorHex60;

		private System.Windows.Media.Color color60;

		private string colorHex61;

		private System.Windows.Media.Color color61;

		private string colorHex62;

		private System.Windows.Media.Color color62;

		private string colorHex63;

		private System.Windows.Media.Color color63;

		private string colorHex64;

		private System.Windows.Media.Color color64;

		private string colorHex65;

		private System.Windows.Media.Color color65;

		private string colorHex66;

		private System.Windows.Media.Color color66;

		private string colorHex67;

		private System.Windows.Media.Color color67;

		private string colorHex68;

		private System.Windows.Media.Color color68;

		private string colorHex69;

		private System.Windows.Media.Color color69;

		private string colorHex70;

		private System.Windows.Media.Color color70;

		private string colorHex71;

		private System.Windows.Media.Color color71;

		private string colorHex72;

		private System.Windows.Media.Color color72;

		private string colorHex73;

		private System.Windows.Media.Color color73;

		private string colorHex74;

		private System.Windows.Media.Color color74;

		private string colorHex75;

		private System.Windows.Media.Color color75;

		/// <summary>
		/// Shared by every Color setter to turn a Color back into text, so all hex properties are
		/// written in one consistent format.
		/// </summary>
		private readonly System.Windows.Media.ColorConverter colorConverter;

		/// <summary>
		/// Maps each string key to an array of strings; the field is not readonly, so it can be
		/// replaced after construction.
		/// </summary>
		private Dictionary<string, string[]> resourceKeyMap;

		private readonly ClientVisualState clientVisualState;

		private readonly ThemeManager themeManager;

		private ICommand command1;

		private ICommand command2;

		private ICommand command3;

		private ICommand command4;

		/// <summary>
		/// Text side of the primary background pair; a view can bind here so that typing a value
		/// updates the Color.
		/// </summary>
		public string PrimaryBackgroundColorHex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.primaryBackgroundColorHex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A null or unchanged value stops here, and this guard ends the round trip when
				// the Color setter writes the text back.
				if (object.Equals(this.primaryBackgroundColorHex, value))
				{
					return;
				}
				// The text is stored before parsing so that text which does not parse stays
				// visible as typed, while the Color keeps its last good value.
				this.primaryBackgroundColorHex = value;
				Color primaryBackgroundColor = default(Color);
				// A failed parse leaves PrimaryBackgroundColor untouched and skips OnColorChanged,
				// but the text change is still announced below.
				if (this.TryParseColor(value, out primaryBackgroundColor))
				{
					// Trace for "#FF0000": the Color setter stores red and writes the converter's
					// text back into this property. If that text differs from what was typed, the
					// nested call stores it, parses the same red, is stopped by the Color guard
					// and raises its own notice, so the typed text is replaced by the converter's
					// form.
					this.PrimaryBackgroundColor = primaryBackgroundColor;
				}
				// Raised on every accepted text change, whether or not the text parsed.
				this.RaisePropertyChanged(Strings.PrimaryBackgroundColorHexPropertyName);
			}
		}

		/// <summary>
		/// Colour side of the primary background pair; it is the only member here that calls
		/// OnColorChanged for this pair.
		/// </summary>
		public Color PrimaryBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.primaryBackgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Color.Equals compares the channel values, so setting the same colour again
				// causes no text rewrite, no OnColorChanged call and no notification.
				if (this.primaryBackgroundColor.Equals(value))
				{
					return;
				}
				// The field has to hold the new colour before the text is rewritten, or the nested
				// text setter's parse would find a mismatch and set the colour again.
				this.primaryBackgroundColor = value;
				// Sending the colour back through the text setter keeps the hex property in the
				// converter's format even when the change came from code or a picker instead of
				// typing.
				this.PrimaryBackgroundColorHex = this.colorConverter.ConvertToString(value);
				// OnColorChanged runs after both fields are in step, so anything it reads from
				// this pair sees a consistent value.
				this.OnColorChanged(Strings.PrimaryBackgroundColorPropertyName);
				this.RaisePropertyChanged(Strings.PrimaryBackgroundColorPropertyName);
			}
		}

		/// <summary>
		/// Secondary background text; same text-then-parse flow as PrimaryBackgroundColorHex, with
		/// the SecondaryBackground property names.
		/// </summary>
		public string SecondaryBackgroundHex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.secondaryBackgroundHex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (object.Equals(this.secondaryBackgroundHex, value))
				{
					return;
				}
				this.secondaryBackgroundHex = value;
				Color secondaryBackgroundColor = default(Color);
				// Text that does not parse is kept but leaves SecondaryBackgroundColor as it was.
				if (this.TryParseColor(value, out secondaryBackgroundColor))
				{
					this.SecondaryBackgroundColor = secondaryBackgroundColor;
				}
				this.RaisePropertyChanged(Strings.SecondaryBackgroundHexPropertyName);
			}
		}

		/// <summary>
		/// Secondary background colour; mirrors PrimaryBackgroundColor, including the order of
		/// storing the field, rewriting the text, calling OnColorChanged and then notifying.
		/// </summary>
		public Color SecondaryBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.secondaryBackgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.secondaryBackgroundColor.Equals(value))
				{
					return;
				}
				this.secondaryBackgroundColor = value;
				// Rewrites SecondaryBackgroundHex, and that setter's guards end the round trip
				// once both sides agree.
				this.SecondaryBackgroundHex = this.colorConverter.ConvertToString(value);
				this.OnColorChanged(Strings.SecondaryBackgroundColorPropertyName);
				this.RaisePropertyChanged(Strings.SecondaryBackgroundColorPropertyName);
			}
		}

		/// <summary>
		/// Disabled-state primary background text, handled exactly like the other two hex
		/// properties.
		/// </summary>
		public string DisabledPrimaryBackgroundColorHex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.disabledPrimaryBackgroundColorHex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (object.Equals(this.disabledPrimaryBackgroundColorHex, value))
				{
					return;
				}
				this.disabledPrimaryBackgroundColorHex = value;
				Color disabledPrimaryBackgroundColor = default(Color);
				if (this.TryParseColor(value, out disabledPrimaryBackgroundColor))
				{
					this.DisabledPrimaryBackgroundColor = disabledPrimaryBackgroundColor;
				}
				this.RaisePropertyChanged(Strings.DisabledPrimaryBackgroundColorHexPropertyName);
			}
		}

		/// <summary>
		/// Disabled-state primary background colour; a change here also reaches OnColorChanged,
		/// under its own property name.
		/// </summary>
		public Color DisabledPrimaryBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.disabledPrimaryBackgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (this.disabledPrimaryBackgroundColor.Equals(value))
				{
					return;
				}
				this.disabledPrimaryBackgroundColor = value;
				// The same ordering rule applies as in the other Color setters: the field is
				// stored first, then the text is rewritten, then OnColorChanged and the
				// notification follow.
				this.DisabledPrimaryBackgroundColorHex = this.colorConverter.ConvertToString(value);
				this.OnColorChanged(Strings.DisabledPrimaryBackgroundColorPropertyName);
				this.RaisePropertyChanged(Strings.DisabledPrimaryBackgroundColorPropertyName);
			}
		}
	}
}
