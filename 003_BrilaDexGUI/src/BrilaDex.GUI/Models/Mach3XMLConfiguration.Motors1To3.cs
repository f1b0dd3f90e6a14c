namespace BrilaDex.GUI.Models {
	using System.Xml.Serialization;


	public partial class Mach3XMLConfiguration {
		public partial class PreferencesAttribute {
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input5Pin")]
			public int Motor1HomePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return IOPEFIKEGOBOLLCJANINOLIFCABCDILLMNDD; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { IOPEFIKEGOBOLLCJANINOLIFCABCDILLMNDD = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input5Port")]
			public int Motor1HomePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return ONCGLMDMAJBNCHGEBFJCBKMIDHAOOOFAPPDG; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { ONCGLMDMAJBNCHGEBFJCBKMIDHAOOOFAPPDG = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input5Neg")]
			public int Motor1HomeInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return LOFHEPPLAAKBFKNJOOIKMCBHHEMPCOMACFDO; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { LOFHEPPLAAKBFKNJOOIKMCBHHEMPCOMACFDO = value; }
			}
			
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public int Motor2ID { 
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get 
				{
					return 0x2;
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Motor2Active")]
			public int Motor2IsEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return EDENOKJHGDOLGPKEPMODLKMCJBLBEIHCEGBF; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { EDENOKJHGDOLGPKEPMODLKMCJBLBEIHCEGBF = value; }
			}

			public int Motor2DirNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return NBHGIJNHFIBKBHOEIFNOKCPAMKEANPCHBEON; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { NBHGIJNHFIBKBHOEIFNOKCPAMKEANPCHBEON = value; }
			}

			public int Motor2DirPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return IPAKJFMCGLAAADJGDPPLHLGHPOJBJPMPAIJG; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { IPAKJFMCGLAAADJGDPPLHLGHPOJBJPMPAIJG = value; }
			}

			public int Motor2DirPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return IEJNENJKJEIFKBENDAODINKIAHCANFKDOJKI; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { IEJNENJKJEIFKBENDAODINKIAHCANFKDOJKI = value; }
			}

			public int Motor2StepNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return KKIIOIJALAHDEKJGKDBOPOCDODMHLDHFHKFJ; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { KKIIOIJALAHDEKJGKDBOPOCDODMHLDHFHKFJ = value; }
			}

			public int Motor2StepPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return HHHMJOEJALHKHLBFJHLNBBFOJPOLIJEIKJMJ; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { HHHMJOEJALHKHLBFJHLNBBFOJPOLIJEIKJMJ = value; }
			}

			public int Motor2StepPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return MIKDKKOABGBHMHLHBHGEJGKEDMBPCALGIHBM; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { MIKDKKOABGBHMHLHBHGEJGKEDMBPCALGIHBM = value; }
			}
			
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Active")]
			public int Motor2EnableEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return JBNINOJFEAEFOAKKGGGHEMKIBFEHPALKNNAD; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { JBNINOJFEAEFOAKKGGGHEMKIBFEHPALKNNAD = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Pin")]
			public int Motor2EnablePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return MFCMPLOKMBMBJDCGDHFIDKLIIGNKBBINFNGC; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { MFCMPLOKMBMBJDCGDHFIDKLIIGNKBBINFNGC = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Port")]
			public int Motor2EnablePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return FDEKPJLNCOCNHDFFIFCLKALMEGGFNLNNMIII; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { FDEKPJLNCOCNHDFFIFCLKALMEGGFNLNNMIII = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Neg")]
			public int Motor2EnableInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return JBKEJGJGGKLBIGPEEKDDBNAJBPJPEDNAKAFL; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { JBKEJGJGGKLBIGPEEKDDBNAJBPJPEDNAKAFL = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Active")]
			public int Motor2HighEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return AADFPLKBOGNPODFIMNKLFPANLPFPNLBHLFDL; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { AADFPLKBOGNPODFIMNKLFPANLPFPNLBHLFDL = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Pin")]
			public int Motor2HighPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return BAIJKJDDHHAIDFIGNDHGPHNGGBKNMOLNMPDG; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { BAIJKJDDHHAIDFIGNDHGPHNGGBKNMOLNMPDG = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Port")]
			public int Motor2HighPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return LEOHBLOLLPJMFMPMCDDGGBKMJJOFMGJKEIOJ; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { LEOHBLOLLPJMFMPMCDDGGBKMJJOFMGJKEIOJ = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Neg")]
			public int Motor2HighInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return PAHDKPPPAEKDKHJOLPCIAENHAICOLCAJDCDK; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { PAHDKPPPAEKDKHJOLPCIAENHAICOLCAJDCDK = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Active")]
			public int Motor2LowEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return ADIGIJLJPDAAIEKPANLOHNFCJKLDLHJPBDFM; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { ADIGIJLJPDAAIEKPANLOHNFCJKLDLHJPBDFM = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Pin")]
			public int Motor2LowPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return MCBFDNJPFNAPMKEGNICGGEKAACIAFMAEDEGF; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { MCBFDNJPFNAPMKEGNICGGEKAACIAFMAEDEGF = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Port")]
			public int Motor2LowPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return DBHPOGGMDCEHNLBHNBGMEBFGLADKJNFHNAOM; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { DBHPOGGMDCEHNLBHNBGMEBFGLADKJNFHNAOM = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Neg")]
			public int Motor2LowInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return CIJLLDMPJCCEEBMMKABPEGDJMLGOFMNJKDHN; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { CIJLLDMPJCCEEBMMKABPEGDJMLGOFMNJKDHN = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Active")]
			public int Motor2HomeEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return GNKJHABBIOEJEBCDHBIEDCNBKLHOEEJFKBNB; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { GNKJHABBIOEJEBCDHBIEDCNBKLHOEEJFKBNB = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Pin")]
			public int Motor2HomePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return OIGECNPHPBBICMKOPACMILKFPBBBNDIIMPBM; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { OIGECNPHPBBICMKOPACMILKFPBBBNDIIMPBM = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Port")]
			public int Motor2HomePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return CKAMHLANELPBOIAJHNPKACJMNECLBIEJGFAA; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { CKAMHLANELPBOIAJHNPKACJMNECLBIEJGFAA = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Neg")]
			public int Motor2HomeInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return HKLKACJFGFBMLHKFEDMLANOBNDECAGPKPOJH; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { HKLKACJFGFBMLHKFEDMLANOBNDECAGPKPOJH = value; }
			}

			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public int Motor3ID { 
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get 
				{
					return 0x3;
				}
			}
			
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Motor3Active")]
			public int Motor3IsEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return LBEFHAAGLOJJILLEHJBIBPOEAMHCCOFAAGGO; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { LBEFHAAGLOJJILLEHJBIBPOEAMHCCOFAAGGO = value; }
			}

			public int Motor3DirNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return BNMBMKDHMBJCOBIPHJKOBHAKAOKDHHIMONEF; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { BNMBMKDHMBJCOBIPHJKOBHAKAOKDHHIMONEF = value; }
			}

			public int Motor3DirPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return AMDHBMCHOAPBHBEELEOOCPLKLBFPJFPCOJHM; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { AMDHBMCHOAPBHBEELEOOCPLKLBFPJFPCOJHM = value; }
			}

			public int Motor3DirPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return AODFDEAONFMDDAOHPBPKEMLNJEBIBDBNBAAA; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { AODFDEAONFMDDAOHPBPKEMLNJEBIBDBNBAAA = value; }
			}

			public int Motor3StepNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return ICPMBOFMMHLCDJNOGBELJJGLBNCKEINAJLLD; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { ICPMBOFMMHLCDJNOGBELJJGLBNCKEINAJLLD = value; }
			}

			public int Motor3StepPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return KPNCGBDDHCGDPEINJCEDFCHBJKEJELJGNPNL; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { KPNCGBDDHCGDPEINJCEDFCHBJKEJELJGNPNL = value; }
			}

			public int Motor3StepPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return NHABPLAEGADEONENOPHFLLNODLIMCPMPGGPG; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { NHABPLAEGADEONENOPHFLLNODLIMCPMPGGPG = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Active")]
			public int Motor3EnableEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return BIPFEKNJKFOCJNDDFDONOFPALFOFHNBAJCLI; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { BIPFEKNJKFOCJNDDFDONOFPALFOFHNBAJCLI = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Pin")]
			public int Motor3EnablePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return CDMHDPJBMKOJBGNBFGDKPBHIFFBPDHJPBNBJ; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { CDMHDPJBMKOJBGNBFGDKPBHIFFBPDHJPBNBJ = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Port")]
			public int Motor3EnablePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return BNGJMGBDEABNNNMHJNBLCPCOPLMFOOBCKPBE; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { BNGJMGBDEABNNNMHJNBLCPCOPLMFOOBCKPBE = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Neg")]
			public int Motor3EnableInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return KNMFEFEENJNHEDCOBPIGNCMECCDEMLKAHMCA; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { KNMFEFEENJNHEDCOBPIGNCMECCDEMLKAHMCA = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Active")]
			public int Motor3HighEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return EIGBJEKEACLJDDNACNKIEDFILILFANGNHCHK; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { EIGBJEKEACLJDDNACNKIEDFILILFANGNHCHK = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Pin")]
			public int Motor3HighPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return KCFJPDANPBKOLMCPFKFMLMCONEMCDLGNCONM; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { KCFJPDANPBKOLMCPFKFMLMCONEMCDLGNCONM = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Port")]
			public int Motor3HighPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return MCMPFKJIAADKCCLOEDNDEHHLDBEJHNIHDOPL; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { MCMPFKJIAADKCCLOEDNDEHHLDBEJHNIHDOPL = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Neg")]
			public int Motor3HighInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return JBMHBJBGFCFADFAGJNNJAMHNLLEPLABNGEKN; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { JBMHBJBGFCFADFAGJNNJAMHNLLEPLABNGEKN = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input10Active")]
			public int Motor3LowEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return NMLCKOCPCMOIEDFANPLOEPABPBEGLCGGHEMA; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { NMLCKOCPCMOIEDFANPLOEPABPBEGLCGGHEMA = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input10Pin")]
			public int Motor3LowPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return BEKMAMICPNBOHDKOMJMJGEEDNJJBABNIMNMN; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { BEKMAMICPNBOHDKOMJMJGEEDNJJBABNIMNMN = value; }
			}
		}
	}
}
