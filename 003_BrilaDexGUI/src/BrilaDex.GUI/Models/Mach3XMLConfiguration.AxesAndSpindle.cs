using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
	public partial class Mach3XMLConfiguration
	{
		public partial class PreferencesAttribute
		{
			[XmlElement(ElementName = "Steps3")]
			public double AxisASteps
			{
				get
				{
					return this.BOODNBEJJEBBPGKKHNACKNBFBKBGLMCKNBJH;
				}
				set
				{
					this.BOODNBEJJEBBPGKKHNACKNBFBKBGLMCKNBJH = value;
				}
			}

			[XmlElement(ElementName = "M3Max")]
			public double AxisALimitHigh
			{
				get
				{
					return this.LFGBHDLCGGMIGGAGFAGJMGJGBMKEBFHNLPOC;
				}
				set
				{
					this.LFGBHDLCGGMIGGAGFAGJMGJGBMKEBFHNLPOC = value;
				}
			}

			[XmlElement(ElementName = "M3Min")]
			public double AxisALimitLow
			{
				get
				{
					return this.NOLODAFFJDILGJHGNCLFOGJHKOCHCIFGLJGC;
				}
				set
				{
					this.NOLODAFFJDILGJHGNCLFOGJHKOCHCIFGLJGC = value;
				}
			}

			[XmlElement(ElementName = "RefSpeed3")]
			public int AxisAHomeSpeedPercent
			{
				get
				{
					return this.FEDBPPFFKIMIOAMAPNMEDMCMNMOPLLHNJFNJ;
				}
				set
				{
					this.FEDBPPFFKIMIOAMAPNMEDMCMNMOPLLHNJFNJ = value;
				}
			}

			[XmlElement(ElementName = "M3RefHome")]
			public double AxisAHomeOffsetInSteps
			{
				get
				{
					return this.BIFNCPJHJANOOJDICNHKHLMPHHCEBNEMLHCL;
				}
				set
				{
					this.BIFNCPJHJANOOJDICNHKHLMPHHCEBNEMLHCL = value;
				}
			}

			[XmlIgnore]
			public double AxisAHomeOffset
			{
				get
				{
					if (this.AxisASteps == 0.0)
					{
						return 0.0;
					}
					return this.AxisAHomeOffsetInSteps / this.AxisASteps;
				}
			}

			[XmlElement(ElementName = "M3Neg")]
			public int AxisAHomeNeg
			{
				get
				{
					return this.DEICKOGHHJIMDPOFLBHCOLDFMGENCDBJEJGA;
				}
				set
				{
					this.DEICKOGHHJIMDPOFLBHCOLDFMGENCDBJEJGA = value;
				}
			}

			[XmlIgnore]
			public int AxisBID
			{
				get
				{
					return 4;
				}
			}

			[XmlElement(ElementName = "Vel4")]
			public double AxisBVel
			{
				get
				{
					return this.GFAPIHJIFKBBPAAKPEOKALPJPJEFFALHOLKN;
				}
				set
				{
					this.GFAPIHJIFKBBPAAKPEOKALPJPJEFFALHOLKN = value;
				}
			}

			[XmlIgnore]
			public double AxisBVelMmMin
			{
				get
				{
					return this.AxisBVel * 60.0;
				}
			}

			[XmlElement(ElementName = "Acc4")]
			public double AxisBAccel
			{
				get
				{
					return this.HAGHJCLHENDPBPPIHAPHCOIMBAMFCLJICMJJ;
				}
				set
				{
					this.HAGHJCLHENDPBPPIHAPHCOIMBAMFCLJICMJJ = value;
				}
			}

			[XmlElement(ElementName = "Steps4")]
			public double AxisBSteps
			{
				get
				{
					return this.OIJHJHAIOOHHBINMKIDJBHJPKMIBHFGMOFFP;
				}
				set
				{
					this.OIJHJHAIOOHHBINMKIDJBHJPKMIBHFGMOFFP = value;
				}
			}

			[XmlElement(ElementName = "M4Max")]
			public double AxisBLimitHigh
			{
				get
				{
					return this.OMLNJBOKAFGCOIBDOCGDFBKGDKPFJPEMHPGP;
				}
				set
				{
					this.OMLNJBOKAFGCOIBDOCGDFBKGDKPFJPEMHPGP = value;
				}
			}

			[XmlElement(ElementName = "M4Min")]
			public double AxisBLimitLow
			{
				get
				{
					return this.FKGHKLLBLLAHMIKEBGKDMIAIJEEHBBJECDFE;
				}
				set
				{
					this.FKGHKLLBLLAHMIKEBGKDMIAIJEEHBBJECDFE = value;
				}
			}

			[XmlElement(ElementName = "RefSpeed4")]
			public int AxisBHomeSpeedPercent
			{
				get
				{
					return this.CAOHLFAICICDJCKDDDPDAEDHDKBAMFFBDEAM;
				}
				set
				{
					this.CAOHLFAICICDJCKDDDPDAEDHDKBAMFFBDEAM = value;
				}
			}

			[XmlElement(ElementName = "M4RefHome")]
			public double AxisBHomeOffsetInSteps
			{
				get
				{
					return this.FDKHLKBJMPAKLCEBIJMHPBCNGHHIKGADKOGE;
				}
				set
				{
					this.FDKHLKBJMPAKLCEBIJMHPBCNGHHIKGADKOGE = value;
				}
			}

			[XmlIgnore]
			public double AxisBHomeOffset
			{
				get
				{
					if (this.AxisBSteps == 0.0)
					{
						return 0.0;
					}
					return this.AxisBHomeOffsetInSteps / this.AxisBSteps;
				}
			}

			[XmlElement(ElementName = "M4Neg")]
			public int AxisBHomeNeg
			{
				get
				{
					return this.JFJIIPJODNKFLLHNAFDFOHJOGAPNGAOBELEP;
				}
				set
				{
					this.JFJIIPJODNKFLLHNAFDFOHJOGAPNGAOBELEP = value;
				}
			}

			[XmlIgnore]
			public int AxisCID
			{
				get
				{
					return 5;
				}
			}

			[XmlElement(ElementName = "Vel5")]
			public double AxisCVel
			{
				get
				{
					return this.JPADBLLPBGJFHPCEEAGCBOOGNCNBFGOAEPED;
				}
				set
				{
					this.JPADBLLPBGJFHPCEEAGCBOOGNCNBFGOAEPED = value;
				}
			}

			[XmlIgnore]
			public double AxisCVelMmMin
			{
				get
				{
					return this.AxisCVel * 60.0;
				}
			}

			[XmlElement(ElementName = "Acc5")]
			public double AxisCAccel
			{
				get
				{
					return this.AHNPOPBKMEDPIOKEPHMGHKCMLNHKDAAMMANO;
				}
				set
				{
					this.AHNPOPBKMEDPIOKEPHMGHKCMLNHKDAAMMANO = value;
				}
			}

			[XmlElement(ElementName = "Steps5")]
			public double AxisCSteps
			{
				get
				{
					return this.EIKJDMGLAMNIKBIHPMLAACNCOABEKHPJAJBI;
				}
				set
				{
					this.EIKJDMGLAMNIKBIHPMLAACNCOABEKHPJAJBI = value;
				}
			}

			[XmlElement(ElementName = "M5Max")]
			public double AxisCLimitHigh
			{
				get
				{
					return this.FPIOLOGKGAHMPCLOPMCMADGDPKOEDBPFDPBE;
				}
				set
				{
					this.FPIOLOGKGAHMPCLOPMCMADGDPKOEDBPFDPBE = value;
				}
			}

			[XmlElement(ElementName = "M5Min")]
			public double AxisCLimitLow
			{
				get
				{
					return this.PGNCKAEHMKCLJJMINCLPLJDMFGMELNPKFFEG;
				}
				set
				{
					this.PGNCKAEHMKCLJJMINCLPLJDMFGMELNPKFFEG = value;
				}
			}

			[XmlElement(ElementName = "RefSpeed5")]
			public int AxisCHomeSpeedPercent
			{
				get
				{
					return this.JODBELDCJBINMLPMOJNFHHGEHCNLCPHHKLEA;
				}
				set
				{
					this.JODBELDCJBINMLPMOJNFHHGEHCNLCPHHKLEA = value;
				}
			}

			[XmlElement(ElementName = "M5RefHome")]
			public double AxisCHomeOffsetInSteps
			{
				get
				{
					return this.HIOKGFHAGOCJNLCBDEHPOGKMFJNAAGCLFJFO;
				}
				set
				{
					this.HIOKGFHAGOCJNLCBDEHPOGKMFJNAAGCLFJFO = value;
				}
			}

			[XmlIgnore]
			public double AxisCHomeOffset
			{
				get
				{
					if (this.AxisCSteps == 0.0)
					{
						return 0.0;
					}
					return this.AxisCHomeOffsetInSteps / this.AxisCSteps;
				}
			}

			[XmlElement(ElementName = "M5Neg")]
			public int AxisCHomeNeg
			{
				get
				{
					return this.CEELFNGFCEINBDMNBEJGFCPGLJAACEPAKKKF;
				}
				set
				{
					this.CEELFNGFCEINBDMNBEJGFCPGLJAACEPAKKKF = value;
				}
			}

			[XmlIgnore]
			public int AxisSpindleID
			{
				get
				{
					return 6;
				}
			}

			[XmlElement(ElementName = "Motor6Active")]
			public int SpindleMotorActive
			{
				get
				{
					return this.KIIPCFAMAMNCLADFCKMGAKGHKLFFJHBHOMAB;
				}
				set
				{
					this.KIIPCFAMAMNCLADFCKMGAKGHKLFFJHBHOMAB = value;
				}
			}

			[XmlElement(ElementName = "Motor6DirNeg")]
			public int SpindleDirNeg
			{
				get
				{
					return this.NGENABGJHCLBGMKGFGPOGBJMFAFNMNLCKAOB;
				}
				set
				{
					this.NGENABGJHCLBGMKGFGPOGBJMFAFNMNLCKAOB = value;
				}
			}

			[XmlElement(ElementName = "Motor6DirPort")]
			public int SpindleDirPort
			{
				get
				{
					return this.EHEKGPEICNPFDNCKHADDLBHJKBDLGFFPDKDE;
				}
				set
				{
					this.EHEKGPEICNPFDNCKHADDLBHJKBDLGFFPDKDE = value;
				}
			}

			[XmlElement(ElementName = "Motor6DirPin")]
			public int SpindleDirPin
			{
				get
				{
					return this.IONEPHBLMHNLKMOLFMEJNOJPMOPICOIIFNKE;
				}
				set
				{
					this.IONEPHBLMHNLKMOLFMEJNOJPMOPICOIIFNKE = value;
				}
			}

			[XmlElement(ElementName = "Motor6StepNeg")]
			public int SpindleStepNeg
			{
				get
				{
					return this.KLJBOEEPLBEKBHIGBEEJMOOMHJDNKPOGEIPL;
				}
				set
				{
					this.KLJBOEEPLBEKBHIGBEEJMOOMHJDNKPOGEIPL = value;
				}
			}

			[XmlElement(ElementName = "Motor6StepPort")]
			public int SpindleStepPort
			{
				get
				{
					return this.IJMBCLCOIGKMCLEIONLKKKNEDLBPLGDGKEKE;
				}
				set
				{
					this.IJMBCLCOIGKMCLEIONLKKKNEDLBPLGDGKEKE = value;
				}
			}

			[XmlElement(ElementName = "Motor6StepPin")]
			public int SpindleStepPin
			{
				get
				{
					return this.MBCLOMCHEKLLPHOBBPHGKBHKPBMMLBGGLFLO;
				}
				set
				{
					this.MBCLOMCHEKLLPHOBBPHGKBHKPBMMLBGGLFLO = value;
				}
			}

			[XmlElement(ElementName = "Vel6")]
			public double SpindleStepDirVel
			{
				get
				{
					return this.BNMHLNJFKMAOMCFHCJKBDLMMNIKPNOIOJBBF;
				}
				set
				{
					this.BNMHLNJFKMAOMCFHCJKBDLMMNIKPNOIOJBBF = value;
				}
			}

			[XmlElement(ElementName = "Acc6")]
			public double SpindleStepDirAccel
			{
				get
				{
					return this.IIOMLIBAMNFEOGMNLNAICHLLMHHONJOBPHPC;
				}
				set
				{
					this.IIOMLIBAMNFEOGMNLNAICHLLMHHONJOBPHPC = value;
				}
			}

			[XmlElement(ElementName = "Steps6")]
			public double SpindleStepDirStepsCnt
			{
				get
				{
					return this.CHAECMDLDBDNOJFPCLNKLBJBHKOFMBDKCGAB;
				}
				set
				{
					this.CHAECMDLDBDNOJFPCLNKLBJBHKOFMBDKCGAB = value;
				}
			}

			[XmlElement(ElementName = "NoSpindle")]
			public int IsSpindleRelayDisabled
			{
				get
				{
					return this.MMINOODNLFJADFFGMJNELGOPNLLNDDOLOKCK;
				}
				set
				{
					this.MMINOODNLFJADFFGMJNELGOPNLLNDDOLOKCK = value;
				}
			}

			[XmlElement(ElementName = "PWM")]
			public int IsPWMControl
			{
				get
				{
					return this.FFOPAFGPADIEAHLEACJMCMNAKNOENKNAJNEN;
				}
				set
				{
					this.FFOPAFGPADIEAHLEACJMCMNAKNOENKNAJNEN = value;
				}
			}

			[XmlElement(ElementName = "SpinDelayCW")]
			public double SpindleUpDelay
			{
				get
				{
					return this.FMOHPDMONMAONDKNKNNJMOCDDPLMDGLNFJGA;
				}
				set
				{
					this.FMOHPDMONMAONDKNKNNJMOCDDPLMDGLNFJGA = value;
				}
			}

			[XmlElement(ElementName = "SpinDownCW")]
			public double SpindleDownDelay
			{
				get
				{
					return this.ILECNGAMDGBEDNEGMMOCNLPAOLJDGPAEFBCG;
				}
				set
				{
					this.ILECNGAMDGBEDNEGMMOCNLPAOLJDGPAEFBCG = value;
				}
			}

			[XmlElement(ElementName = "SpinCW")]
			public int SpindleCWOutput
			{
				get
				{
					return this.PCKDLJBDABMJCOOGMNKMDMJDOJANOKLLIAHO;
				}
				set
				{
					this.PCKDLJBDABMJCOOGMNKMDMJDOJANOKLLIAHO = value;
				}
			}

			[XmlIgnore]
			public int SpindleCWPort
			{
				get
				{
					return this.OLKIHKHCHBAOENNCCNGHHOKJFLNMHIECFBIN(this.SpindleCWOutput - 6);
				}
			}

			[XmlIgnore]
			public int SpindleCWPin
			{
				get
				{
					return this.HEFGDAIFEJAGNNBGHKMAALBCNECLHGFPFKLC(this.SpindleCWOutput - 6);
				}
			}

			[XmlIgnore]
			public int SpindleCWInverted
			{
				get
				{
					return this.PKJDFGHBCILEBBFALOAFJEJDLOFIKGKEPDBC(this.SpindleCWOutput - 6);
				}
			}

			[XmlElement(ElementName = "SpinCCW")]
			public int SpindleCCWOutput
			{
				get
				{
					return this.HBCJFGIAJALKCBCMCKCLPFKJNFANJJKOCMPI;
				}
				set
				{
					this.HBCJFGIAJALKCBCMCKCLPFKJNFANJJKOCMPI = value;
				}
			}
		}
	}
}
