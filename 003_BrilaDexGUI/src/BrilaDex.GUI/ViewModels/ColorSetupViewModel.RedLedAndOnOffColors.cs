/*
 * Keeps paired text and Color values in step for the red LED border, off and glow colors, the
 * pressed on/off button background, mouse-over background and border, and the released button
 * background text. Each string setter stores the typed text, tries ParseStringToColor and, on
 * success, feeds the color setter. Each color setter stores the color, writes text back through uy
 * with _hexColorConverter, calls OnColorChanged and raises notification. Both sides compare before
 * assigning, so the mutual calls stop once nothing changes. Text that fails to parse is kept and
 * notified, and the color stays as it was.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;
namespace BrilaDex.GUI.ViewModels
{
	public partial class ColorSetupViewModel : ViewModelBase
	{
		/// <summary>
		/// On a successful parse the color property is updated inside this setter, so its
		/// notifications fire before this property's own.
		/// </summary>
		public string LedRedBorderColorHex
		{
			get => _ledRedBorderColorHex;
			set
			{
				// c is read only when ParseStringToColor returns true, so its default value never
				// reaches a color property.
				Color c = default(Color);
				if (_ledRedBorderColorHex != value)
				{
					_ledRedBorderColorHex = value;
					// When parsing fails, only the text changes and OnColorChanged is not called
					// for this pair.
					if (ParseStringToColor(value, ref c))
					{
						LedRedBorderColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9384));
				}
			}
		}

		/// <summary>
		/// The field is assigned before the text is written back. When that write re-enters
		/// LedRedBorderColorHex and parses the same color, this setter sees no change and returns
		/// instead of recursing.
		/// </summary>
		public Color LedRedBorderColor
		{
			get => _ledRedBorderColor;
			set
			{
				if (_ledRedBorderColor != value)
				{
					_ledRedBorderColor = value;
					// If the string from uy differs from the current text, it replaces the text.
					// If it is equal, the text setter does nothing.
					LedRedBorderColorHex = (string)uy(_hexColorConverter, value);
					// OnColorChanged runs only from the color setters, after both the field and
					// its text form hold the new value.
					OnColorChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9428));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9428));
				}
			}
		}

		/// <summary>
		/// Follows the same text-to-color flow as LedRedBorderColorHex, here for the red LED off
		/// color.
		/// </summary>
		public string LedRedOffColorHex
		{
			get => _ledRedOffColorHex;
			set
			{
				Color c = default(Color);
				if (_ledRedOffColorHex != value)
				{
					_ledRedOffColorHex = value;
					if (ParseStringToColor(value, ref c))
					{
						LedRedOffColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9466));
				}
			}
		}

		/// <summary>
		/// Same ordering as LedRedBorderColor: assign first, then write back the text, then call
		/// OnColorChanged.
		/// </summary>
		public Color LedRedOffColor
		{
			get => _ledRedOffColor;
			set
			{
				if (_ledRedOffColor != value)
				{
					_ledRedOffColor = value;
					LedRedOffColorHex = (string)uy(_hexColorConverter, value);
					OnColorChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9504));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9504));
				}
			}
		}

		public string RedGlowEffectColorHex
		{
			get => _redGlowEffectColorHex;
			set
			{
				Color c = default(Color);
				// The negated equality behaves like the != test in the other setters.
				if (!(_redGlowEffectColorHex == value))
				{
					_redGlowEffectColorHex = value;
					if (ParseStringToColor(value, ref c))
					{
						RedGlowEffectColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9536));
				}
			}
		}

		/// <summary>
		/// The field is set before the text write-back, which keeps the re-entrant call from
		/// RedGlowEffectColorHex from looping.
		/// </summary>
		public Color RedGlowEffectColor
		{
			get => _redGlowEffectColor;
			set
			{
				if (_redGlowEffectColor != value)
				{
					_redGlowEffectColor = value;
					RedGlowEffectColorHex = (string)uy(_hexColorConverter, value);
					OnColorChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9582));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9582));
				}
			}
		}

		public string BtnOnOffPressedBackgroundColorHex
		{
			get => _btnOnOffPressedBackgroundColorHex;
			set
			{
				Color c = default(Color);
				if (_btnOnOffPressedBackgroundColorHex != value)
				{
					_btnOnOffPressedBackgroundColorHex = value;
					if (ParseStringToColor(value, ref c))
					{
						BtnOnOffPressedBackgroundColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9622));
				}
			}
		}

		public Color BtnOnOffPressedBackgroundColor
		{
			get => _btnOnOffPressedBackgroundColor;
			set
			{
				if (_btnOnOffPressedBackgroundColor != value)
				{
					_btnOnOffPressedBackgroundColor = value;
					BtnOnOffPressedBackgroundColorHex = (string)uy(_hexColorConverter, value);
					OnColorChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9692));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9692));
				}
			}
		}

		public string BtnOnOffPressedMouseOverBackgroundColorHex
		{
			get => _btnOnOffPressedMouseOverBackgroundColorHex;
			set
			{
				Color c = default(Color);
				// Operand order does not matter here, because string equality is symmetric.
				if (!(value == _btnOnOffPressedMouseOverBackgroundColorHex))
				{
					_btnOnOffPressedMouseOverBackgroundColorHex = value;
					if (ParseStringToColor(value, ref c))
					{
						BtnOnOffPressedMouseOverBackgroundColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9756));
				}
			}
		}

		/// <summary>
		/// Same write-back and notification order as the other color setters.
		/// </summary>
		public Color BtnOnOffPressedMouseOverBackgroundColor
		{
			get => _btnOnOffPressedMouseOverBackgroundColor;
			set
			{
				if (_btnOnOffPressedMouseOverBackgroundColor != value)
				{
					_btnOnOffPressedMouseOverBackgroundColor = value;
					BtnOnOffPressedMouseOverBackgroundColorHex = (string)uy(_hexColorConverter, value);
					OnColorChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9844));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9844));
				}
			}
		}

		public string BtnOnOffPressedBorderColorHex
		{
			get => _btnOnOffPressedBorderColorHex;
			set
			{
				Color c = default(Color);
				if (_btnOnOffPressedBorderColorHex != value)
				{
					_btnOnOffPressedBorderColorHex = value;
					if (ParseStringToColor(value, ref c))
					{
						BtnOnOffPressedBorderColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9926));
				}
			}
		}

		public Color BtnOnOffPressedBorderColor
		{
			get => _btnOnOffPressedBorderColor;
			set
			{
				if (_btnOnOffPressedBorderColor != value)
				{
					_btnOnOffPressedBorderColor = value;
					BtnOnOffPressedBorderColorHex = (string)uy(_hexColorConverter, value);
					OnColorChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9988));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9988));
				}
			}
		}

		/// <summary>
		/// A successful parse hands the color to BtnOnOffReleasedBackgroundColor. This property's
		/// notification is raised only after that call returns.
		/// </summary>
		public string BtnOnOffReleasedBackgroundColorHex
		{
			get => _btnOnOffReleasedBackgroundColorHex;
			set
			{
				Color c = default(Color);
				if (_btnOnOffReleasedBackgroundColorHex != value)
				{
					_btnOnOffReleasedBackgroundColorHex = value;
					if (ParseStringToColor(value, ref c))
					{
						BtnOnOffReleasedBackgroundColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(10044));
				}
			}
		}
	}
}
