using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {
            [XmlElement( ElementName = "Output9Active" )]
            public int Output3Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return MCPPIJOPAPAMHAECLIGDBMJFFJKDJBADBEFN;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    MCPPIJOPAPAMHAECLIGDBMJFFJKDJBADBEFN = value;
                }
            }

            [XmlElement( ElementName = "Output9Pin" )]
            public int Output3Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return OPKDECJDLPFELJDONBFBKPADAFLMKJCPECOK;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    OPKDECJDLPFELJDONBFBKPADAFLMKJCPECOK = value;
                }
            }

            [XmlElement( ElementName = "Output9Port" )]
            public int Output3Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return JJLLFDKJINEDGIGGNALGGPJGCGJNHNBOCHPJ;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    JJLLFDKJINEDGIGGNALGGPJGCGJNHNBOCHPJ = value;
                }
            }

            [XmlElement( ElementName = "Output9Neg" )]
            public int Output3Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return IMICOPCJGBHKPLLIIOFJOOAIDMIAIHIBHFDO;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    IMICOPCJGBHKPLLIIOFJOOAIDMIAIHIBHFDO = value;
                }
            }

            [XmlElement( ElementName = "Output10Active" )]
            public int Output4Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return DIEAACPOCJLIMLAFGBMOOEOIJOAILLLIPBOJ;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    DIEAACPOCJLIMLAFGBMOOEOIJOAILLLIPBOJ = value;
                }
            }

            [XmlElement( ElementName = "Output10Pin" )]
            public int Output4Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return BEBDCHNPGGLFNBLKAIPDGHOCICEBHGCOHMED;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    BEBDCHNPGGLFNBLKAIPDGHOCICEBHGCOHMED = value;
                }
            }

            [XmlElement( ElementName = "Output10Port" )]
            public int Output4Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return JONFGJMKMEHICNGBNCEBFAOPFDGKAIBIFMIJ;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    JONFGJMKMEHICNGBNCEBFAOPFDGKAIBIFMIJ = value;
                }
            }

            [XmlElement( ElementName = "Output10Neg" )]
            public int Output4Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return LLGAKFNOIEMOODMBKONPLMLAMJHFILHEDHEB;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    LLGAKFNOIEMOODMBKONPLMLAMJHFILHEDHEB = value;
                }
            }

            [XmlElement( ElementName = "Output11Active" )]
            public int Output5Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return DBIONECBLJDKFCBPBHECFOPNEBAGKDJABAAD;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    DBIONECBLJDKFCBPBHECFOPNEBAGKDJABAAD = value;
                }
            }

            [XmlElement( ElementName = "Output11Pin" )]
            public int Output5Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return ILDCNJMGFIAGAJFJPMJPHONJONJIEBEFNIKN;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    ILDCNJMGFIAGAJFJPMJPHONJONJIEBEFNIKN = value;
                }
            }

            [XmlElement( ElementName = "Output11Port" )]
            public int Output5Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return OFAINMFOEPLIHDNHBPIAPEMBCAFLDPCNIPEP;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    OFAINMFOEPLIHDNHBPIAPEMBCAFLDPCNIPEP = value;
                }
            }

            [XmlElement( ElementName = "Output11Neg" )]
            public int Output5Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return BFIMDNHKOCGCMFMEGFBGABECBKAGBOGCEBFD;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    BFIMDNHKOCGCMFMEGFBGABECBKAGBOGCEBFD = value;
                }
            }

            [XmlElement( ElementName = "Output12Active" )]
            public int Output6Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return FHGBNPMHMKBACCMJILOKNMJILAKCJLPNBCCM;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    FHGBNPMHMKBACCMJILOKNMJILAKCJLPNBCCM = value;
                }
            }

            [XmlElement( ElementName = "Output12Pin" )]
            public int Output6Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return KPJEAMAHJFFLPGIIIDAAAANGLFFIGLIOBFIO;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    KPJEAMAHJFFLPGIIIDAAAANGLFFIGLIOBFIO = value;
                }
            }

            [XmlElement( ElementName = "Output12Port" )]
            public int Output6Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return NACHGLABGDFJMLAHINMJAEDEFBBNEAJENLBE;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    NACHGLABGDFJMLAHINMJAEDEFBBNEAJENLBE = value;
                }
            }

            [XmlElement( ElementName = "Output12Neg" )]
            public int Output6Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return HPLKHBAJDOGGPGFFPJNKKNDPHCPCINPGNLGF;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    HPLKHBAJDOGGPGFFPJNKKNDPHCPCINPGNLGF = value;
                }
            }

            [XmlElement( ElementName = "Output16Active" )]
            public int Output7Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return LKNBAANJBLDPDKOCNFLBPLMFCOALMMNCPDMG;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    LKNBAANJBLDPDKOCNFLBPLMFCOALMMNCPDMG = value;
                }
            }

            [XmlElement( ElementName = "Output16Pin" )]
            public int Output7Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return JMBBEGKLMDCPBFPHNDEFJAOPHHPMADAJLBGA;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    JMBBEGKLMDCPBFPHNDEFJAOPHHPMADAJLBGA = value;
                }
            }

            [XmlElement( ElementName = "Output16Port" )]
            public int Output7Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return DEBCEBJFOBMNFMCKIALCBHAMOLGMIBDIAINC;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    DEBCEBJFOBMNFMCKIALCBHAMOLGMIBDIAINC = value;
                }
            }

            [XmlElement( ElementName = "Output16Neg" )]
            public int Output7Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return KOGPDLKBDLPNJCLGBAOKECFLHJKMBONMKNHH;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    KOGPDLKBDLPNJCLGBAOKECFLHJKMBONMKNHH = value;
                }
            }

            [XmlElement( ElementName = "Output17Active" )]
            public int Output8Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return NPLABCKEOCGGJHBIIGHKIGMACKIGNBMEPJFF;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    NPLABCKEOCGGJHBIIGHKIGMACKIGNBMEPJFF = value;
                }
            }

            [XmlElement( ElementName = "Output17Pin" )]
            public int Output8Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return LOHOPFAANEFKDKPHJMPKLGMDAAHPBCCIEIMM;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    LOHOPFAANEFKDKPHJMPKLGMDAAHPBCCIEIMM = value;
                }
            }

            [XmlElement( ElementName = "Output17Port" )]
            public int Output8Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return LFIGNLPNOOOLPONLDEKNMHMGHLMCBGGACNPE;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    LFIGNLPNOOOLPONLDEKNMHMGHLMCBGGACNPE = value;
                }
            }

            [XmlElement( ElementName = "Output17Neg" )]
            public int Output8Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return AJMEHLELAHEMJIIEMNLPKNODIICEOHFBFPJL;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    AJMEHLELAHEMJIIEMNLPKNODIICEOHFBFPJL = value;
                }
            }

            [XmlElement( ElementName = "Output18Active" )]
            public int Output9Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return NBHFPIGHIOKNJBKFBGMAKHAILDLKCMPJBILP;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    NBHFPIGHIOKNJBKFBGMAKHAILDLKCMPJBILP = value;
                }
            }

            [XmlElement( ElementName = "Output18Pin" )]
            public int Output9Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return FJHDGLOKINBCFKJNMJODOMIPFMKDGLJAOMCC;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    FJHDGLOKINBCFKJNMJODOMIPFMKDGLJAOMCC = value;
                }
            }

            [XmlElement( ElementName = "Output18Port" )]
            public int Output9Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return COHDFIDDHLIPAIFJDDCOFNICPGKIKNNBPODC;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    COHDFIDDHLIPAIFJDDCOFNICPGKIKNNBPODC = value;
                }
            }

            [XmlElement( ElementName = "Output18Neg" )]
            public int Output9Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return NPOLDLKOGJDMMIHAMCCPLCBHHJOOBGAPCJIJ;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    NPOLDLKOGJDMMIHAMCCPLCBHHJOOBGAPCJIJ = value;
                }
            }

            [XmlElement( ElementName = "Output19Active" )]
            public int Output10Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return OBLKIJKKFPJFJBFPFCJCEEKHBKAEJGOBNJHG;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    OBLKIJKKFPJFJBFPFCJCEEKHBKAEJGOBNJHG = value;
                }
            }

            [XmlElement( ElementName = "Output19Pin" )]
            public int Output10Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return HHLAMIHABEDCKDGEDKJCJEPJDJEEGBJFJNDB;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    HHLAMIHABEDCKDGEDKJCJEPJDJEEGBJFJNDB = value;
                }
            }

            [XmlElement( ElementName = "Output19Port" )]
            public int Output10Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return BNNMLCENGLLMJBFAPGJMDDGDMHGHEBFMGIAK;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    BNNMLCENGLLMJBFAPGJMDDGDMHGHEBFMGIAK = value;
                }
            }

            [XmlElement( ElementName = "Output19Neg" )]
            public int Output10Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return EBJKGHOKKKBCDAJDJNFMDGCGIICBAPMEIIOM;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    EBJKGHOKKKBCDAJDJNFMDGCGIICBAPMEIIOM = value;
                }
            }

            [XmlElement( ElementName = "Output20Active" )]
            public int Output11Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return KPDEFJNEBEGDGDBHHIKCNBPKFPANFKHADIJM;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    KPDEFJNEBEGDGDBHHIKCNBPKFPANFKHADIJM = value;
                }
            }

            [XmlElement( ElementName = "Output20Pin" )]
            public int Output11Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return DFJIDOGOLGOBCJPEJEGHDCAOLOLMEMPGDJNP;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    DFJIDOGOLGOBCJPEJEGHDCAOLOLMEMPGDJNP = value;
                }
            }

            [XmlElement( ElementName = "Output20Port" )]
            public int Output11Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return CCJBKKGNHEPCMPPHCLNELDGLPOKEPEKILLMM;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    CCJBKKGNHEPCMPPHCLNELDGLPOKEPEKILLMM = value;
                }
            }

            [XmlElement( ElementName = "Output20Neg" )]
            public int Output11Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return GAEKOHFNFPHMAJAOEJLGFLGGBDLNKLJBPOPO;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    GAEKOHFNFPHMAJAOEJLGFLGGBDLNKLJBPOPO = value;
                }
            }

            [XmlElement( ElementName = "Output21Active" )]
            public int Output12Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return MBCFJMGOEMNBAMJBGBAGCLIKKHOBGKHEDKLD;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    MBCFJMGOEMNBAMJBGBAGCLIKKHOBGKHEDKLD = value;
                }
            }

            [XmlElement( ElementName = "Output21Pin" )]
            public int Output12Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return INJHLHBLECINKLKFOJHLNCGPFMEGCBGEPEPM;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    INJHLHBLECINKLKFOJHLNCGPFMEGCBGEPEPM = value;
                }
            }

            [XmlElement( ElementName = "Output21Port" )]
            public int Output12Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return JPJJKKOPAPBEPOMNGBPDILLAIENJCCMPOPJH;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    JPJJKKOPAPBEPOMNGBPDILLAIENJCCMPOPJH = value;
                }
            }

            [XmlElement( ElementName = "Output21Neg" )]
            public int Output12Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return PPNDDAOKNBMMIDKHKLBKLOJODNICMBGKGEMI;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    PPNDDAOKNBMMIDKHKLBKLOJODNICMBGKGEMI = value;
                }
            }

            [XmlElement( ElementName = "Output22Active" )]
            public int Output13Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return BACAHOMPMBAEGEPFHNPELANILHMHLCPHNLFJ;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    BACAHOMPMBAEGEPFHNPELANILHMHLCPHNLFJ = value;
                }
            }

            [XmlElement( ElementName = "Output22Pin" )]
            public int Output13Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return JABCKNLMEJBGDJEAHFNPDBNDMPKFADPOFABC;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    JABCKNLMEJBGDJEAHFNPDBNDMPKFADPOFABC = value;
                }
            }

            [XmlElement( ElementName = "Output22Port" )]
            public int Output13Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return BEIECAKPKEEKPBHMBGCHKOHDDPNIBDEIDMFB;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    BEIECAKPKEEKPBHMBGCHKOHDDPNIBDEIDMFB = value;
                }
            }
        }
    }
}
