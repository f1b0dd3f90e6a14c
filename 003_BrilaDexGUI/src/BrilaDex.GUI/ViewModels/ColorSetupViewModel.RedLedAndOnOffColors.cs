using System.Windows.Media;
using GalaSoft.MvvmLight;
namespace BrilaDex.GUI.ViewModels
{
	public partial class ColorSetupViewModel : ViewModelBase
	{
		public string LedRedBorderColorHex
		{
			get => ABOAIHFNCGJJCGOJJIGDMGHCAHFHEBCHJJGN;
			set
			{
				Color c = default(Color);
				if (ABOAIHFNCGJJCGOJJIGDMGHCAHFHEBCHJJGN != value)
				{
					ABOAIHFNCGJJCGOJJIGDMGHCAHFHEBCHJJGN = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						LedRedBorderColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9384));
				}
			}
		}

		public Color LedRedBorderColor
		{
			get => GHLOLAGOJPDADFLEDDHONHICGJDBIGFKOCIP;
			set
			{
				if (GHLOLAGOJPDADFLEDDHONHICGJDBIGFKOCIP != value)
				{
					GHLOLAGOJPDADFLEDDHONHICGJDBIGFKOCIP = value;
					LedRedBorderColorHex = (string)uy(LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP, value);
					GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9428));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9428));
				}
			}
		}

		public string LedRedOffColorHex
		{
			get => PCFOACFAFMHMFOPJOOFBKCMGPPAEMMBFAEIE;
			set
			{
				Color c = default(Color);
				if (PCFOACFAFMHMFOPJOOFBKCMGPPAEMMBFAEIE != value)
				{
					PCFOACFAFMHMFOPJOOFBKCMGPPAEMMBFAEIE = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						LedRedOffColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9466));
				}
			}
		}

		public Color LedRedOffColor
		{
			get => JGLFJFAKOHHBAHFILKKLCPFLMEKFPPBKKEEN;
			set
			{
				if (JGLFJFAKOHHBAHFILKKLCPFLMEKFPPBKKEEN != value)
				{
					JGLFJFAKOHHBAHFILKKLCPFLMEKFPPBKKEEN = value;
					LedRedOffColorHex = (string)uy(LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP, value);
					GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9504));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9504));
				}
			}
		}

		public string RedGlowEffectColorHex
		{
			get => ONLPPJDMBFIKAHKFEBNMIKCGCAEHJONDBCHK;
			set
			{
				Color c = default(Color);
				if (!(ONLPPJDMBFIKAHKFEBNMIKCGCAEHJONDBCHK == value))
				{
					ONLPPJDMBFIKAHKFEBNMIKCGCAEHJONDBCHK = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						RedGlowEffectColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9536));
				}
			}
		}

		public Color RedGlowEffectColor
		{
			get => OKJFNOFNKPJGOLNBMAABMMNMHIOCJAMENHEF;
			set
			{
				if (OKJFNOFNKPJGOLNBMAABMMNMHIOCJAMENHEF != value)
				{
					OKJFNOFNKPJGOLNBMAABMMNMHIOCJAMENHEF = value;
					RedGlowEffectColorHex = (string)uy(LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP, value);
					GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9582));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9582));
				}
			}
		}

		public string BtnOnOffPressedBackgroundColorHex
		{
			get => JHMPLKBKNFJPKPBAMILPBLMJNPJLJIMJDFHF;
			set
			{
				Color c = default(Color);
				if (JHMPLKBKNFJPKPBAMILPBLMJNPJLJIMJDFHF != value)
				{
					JHMPLKBKNFJPKPBAMILPBLMJNPJLJIMJDFHF = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						BtnOnOffPressedBackgroundColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9622));
				}
			}
		}

		public Color BtnOnOffPressedBackgroundColor
		{
			get => FMFCGMGGOHPDCACJIKJAEOFENIJFCIHNDFGE;
			set
			{
				if (FMFCGMGGOHPDCACJIKJAEOFENIJFCIHNDFGE != value)
				{
					FMFCGMGGOHPDCACJIKJAEOFENIJFCIHNDFGE = value;
					BtnOnOffPressedBackgroundColorHex = (string)uy(LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP, value);
					GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9692));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9692));
				}
			}
		}

		public string BtnOnOffPressedMouseOverBackgroundColorHex
		{
			get => OOADBHGIGGMGMDBKBJPDGEBONGCGODGFLKON;
			set
			{
				Color c = default(Color);
				if (!(value == OOADBHGIGGMGMDBKBJPDGEBONGCGODGFLKON))
				{
					OOADBHGIGGMGMDBKBJPDGEBONGCGODGFLKON = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						BtnOnOffPressedMouseOverBackgroundColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9756));
				}
			}
		}

		public Color BtnOnOffPressedMouseOverBackgroundColor
		{
			get => HMHCIJGCJOKLGHJJGMGDKBPLKKLMDNBMJAJE;
			set
			{
				if (HMHCIJGCJOKLGHJJGMGDKBPLKKLMDNBMJAJE != value)
				{
					HMHCIJGCJOKLGHJJGMGDKBPLKKLMDNBMJAJE = value;
					BtnOnOffPressedMouseOverBackgroundColorHex = (string)uy(LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP, value);
					GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9844));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9844));
				}
			}
		}

		public string BtnOnOffPressedBorderColorHex
		{
			get => OIMHLDDDGBLONBBGJFMKAECCAPBODLDCHCEH;
			set
			{
				Color c = default(Color);
				if (OIMHLDDDGBLONBBGJFMKAECCAPBODLDCHCEH != value)
				{
					OIMHLDDDGBLONBBGJFMKAECCAPBODLDCHCEH = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						BtnOnOffPressedBorderColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9926));
				}
			}
		}

		public Color BtnOnOffPressedBorderColor
		{
			get => NFBMFJBMNDNGGGKDNIABMLBJIOJGPMDPHAIG;
			set
			{
				if (NFBMFJBMNDNGGGKDNIABMLBJIOJGPMDPHAIG != value)
				{
					NFBMFJBMNDNGGGKDNIABMLBJIOJGPMDPHAIG = value;
					BtnOnOffPressedBorderColorHex = (string)uy(LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP, value);
					GDGECFPJKNMBKODHGPNFOJFHIPCEKODFALHN((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9988));
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(9988));
				}
			}
		}

		public string BtnOnOffReleasedBackgroundColorHex
		{
			get => EDAJFBADHPELMFMCICNOIONLNNCJGKMCAACH;
			set
			{
				Color c = default(Color);
				if (EDAJFBADHPELMFMCICNOIONLNNCJGKMCAACH != value)
				{
					EDAJFBADHPELMFMCICNOIONLNNCJGKMCAACH = value;
					if (NHAKDFOBILMACBECAOHHPAEDANGKCKEJKHMO(value, ref c))
					{
						BtnOnOffReleasedBackgroundColor = c;
					}
					((ObservableObject)this).RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(10044));
				}
			}
		}
	}
}
