using System;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    [Serializable]
    [XmlRoot(ElementName = "profile")]
    public partial class Mach3XMLConfiguration
    {
        [Serializable]
        [XmlRoot(ElementName = "Preferences")]
        public partial class PreferencesAttribute
        {
            #region Properties
            [XmlIgnore]
            public int SpindleCCWPort
            {
                get => GetOutputPort(SpindleCCWOutput - 6);
            }

            [XmlIgnore]
            public int SpindleCCWPin
            {
                get => GetOutputPin(SpindleCCWOutput - 6);
            }

            [XmlIgnore]
            public int SpindleCCWInverted
            {
                get => GetOutputInverted(SpindleCCWOutput - 6);
            }

            [XmlElement(ElementName = "LSPEED4")]
            public int SpindleRPMMin
            {
                get { return this.IGMCKPMKEBPLJELAOPEGMELFJBJBJKOEIGGF; }
                set { this.IGMCKPMKEBPLJELAOPEGMELFJBJBJKOEIGGF = value; }
            }

            [XmlElement(ElementName = "SPEED4")]
            public int SpindleRPMMax
            {
                get { return this.MHHADEJGINAIHHGMNFOCLALADBCGFGIKGLBE; }
                set { this.MHHADEJGINAIHHGMNFOCLALADBCGFGIKGLBE = value; }
            }

            [XmlElement(ElementName = "NoFlood")]
            public int CoolantNotUsed
            {
                get { return this.PKAGNPGHFNBOEIFJEKFNDOPAKGKOLLPFFJCD; }
                set { this.PKAGNPGHFNBOEIFJEKFNDOPAKGKOLLPFFJCD = value; }
            }

            [XmlElement(ElementName = "Mist")]
            public int SpindleMistOutput
            {
                get { return this.MJJECJHMJDFGNCIADKCBOCJDGHPACJHPJEGB; }
                set { this.MJJECJHMJDFGNCIADKCBOCJDGHPACJHPJEGB = value; }
            }

            [XmlIgnore]
            public int SpindleMistOutputEnabled
            {
                get => GetOutputEnabled(SpindleMistOutput - 6);
            }
            [XmlIgnore]
            public int SpindleMistPin
            {
                get => GetOutputPin(SpindleMistOutput - 6);
            }

            [XmlIgnore]
            public int SpindleMistPort
            {
                get => GetOutputPort(SpindleMistOutput - 6);
            }

            [XmlIgnore]
            public int SpindleMistInverted
            {
                get => GetOutputInverted(SpindleMistOutput - 6);
            }


            [XmlElement(ElementName = "Flood")]
            public int SpindleFloodOutput
            {
                get { return this.BLPAGEDGMFJAEPJNIEADPMNLOHEFNKOKOGMM; }
                set { this.BLPAGEDGMFJAEPJNIEADPMNLOHEFNKOKOGMM = value; }
            }



            [XmlIgnore]
            public int SpindleFloodOutputEnabled
            {
                get => GetOutputEnabled(SpindleFloodOutput - 6);
            }

            [XmlIgnore]
            public int SpindleFloodPin
            {
                get => GetOutputPin(SpindleFloodOutput - 6);
            }

            [XmlIgnore]
            public int SpindleFloodPort
            {
                get => GetOutputPort(SpindleFloodOutput - 6);
            }
            [XmlIgnore]
            public int SpindleFloodInverted
            {
                get => GetOutputInverted(SpindleFloodOutput - 6);
            }

            [XmlElement(ElementName = "Input18Active")]
            public int Input1Enabled
            {
                get { return this.DBFGHEOBFCDOOIFFBKECELMHDIMDJBHOBGCM; }
                set { this.DBFGHEOBFCDOOIFFBKECELMHDIMDJBHOBGCM = value; }
            }

            [XmlElement(ElementName = "Input18Pin")]
            public int Input1Pin
            {
                get { return this.DLLMOOJKPJMHLPCBMBLGGMFAECGBGPHPCONB; }
                set { this.DLLMOOJKPJMHLPCBMBLGGMFAECGBGPHPCONB = value; }
            }

            [XmlElement(ElementName = "Input18Port")]
            public int Input1Port
            {
                get { return this.JPMKIBODFFNPOJOAKEGBHCDNDLIAKMFOGCIN; }
                set { this.JPMKIBODFFNPOJOAKEGBHCDNDLIAKMFOGCIN = value; }
            }

            [XmlElement(ElementName = "Input18Neg")]
            public int Input1Inverted
            {
                get { return this.LFPKICLAFCEMBNCKNHFHEHJDLJLKMNCHFPCF; }
                set { this.LFPKICLAFCEMBNCKNHFHEHJDLJLKMNCHFPCF = value; }
            }

            [XmlElement(ElementName = "Input19Active")]
            public int Input2Enabled
            {
                get { return this.NEGEFMOBOGJOJAFILEPCNPBLGJKIMCFIBEAD; }
                set { this.NEGEFMOBOGJOJAFILEPCNPBLGJKIMCFIBEAD = value; }
            }

            [XmlElement(ElementName = "Input19Pin")]
            public int Input2Pin
            {
                get { return this.GNBPGOKJDDBNHNLKAFDKFEAPJOGNGIGPODPC; }
                set { this.GNBPGOKJDDBNHNLKAFDKFEAPJOGNGIGPODPC = value; }
            }

            [XmlElement(ElementName = "Input19Port")]
            public int Input2Port
            {
                get { return this.FIJLFBHMCDGEJOAAIGPCDDDIPFLNGIACDGNG; }
                set { this.FIJLFBHMCDGEJOAAIGPCDDDIPFLNGIACDGNG = value; }
            }

            [XmlElement(ElementName = "Input19Neg")]
            public int Input2Inverted
            {
                get { return this.COHNCOPKIKKHNLHAODCOIGAAOIDFNDHFMFBD; }
                set { this.COHNCOPKIKKHNLHAODCOIGAAOIDFNDHFMFBD = value; }
            }

            [XmlElement(ElementName = "Input20Active")]
            public int Input3Enabled
            {
                get { return this.MEKEKCLMOBDCFFJJFHEHNCIEIOJNOGFNPFOJ; }
                set { this.MEKEKCLMOBDCFFJJFHEHNCIEIOJNOGFNPFOJ = value; }
            }

            [XmlElement(ElementName = "Input20Pin")]
            public int Input3Pin
            {
                get { return this.POODLIOCNLFENNNPNAHGBGPMKCIKPCOPEHBM; }
                set { this.POODLIOCNLFENNNPNAHGBGPMKCIKPCOPEHBM = value; }
            }

            [XmlElement(ElementName = "Input20Port")]
            public int Input3Port
            {
                get { return this.OPFFKHBHCBAMLLGPHNMFIIEPOJAAKIKHOFBA; }
                set { this.OPFFKHBHCBAMLLGPHNMFIIEPOJAAKIKHOFBA = value; }
            }

            [XmlElement(ElementName = "Input20Neg")]
            public int Input3Inverted
            {
                get { return this.NBCDELKGDPIJMIIGFLCCFBAIBLHEBFDILDAB; }
                set { this.NBCDELKGDPIJMIIGFLCCFBAIBLHEBFDILDAB = value; }
            }

            [XmlElement(ElementName = "Input21Active")]
            public int Input4Enabled
            {
                get { return this.LFGHKCCIBLGBMKKGFDBFCDHCCAANCMIBBAFN; }
                set { this.LFGHKCCIBLGBMKKGFDBFCDHCCAANCMIBBAFN = value; }
            }

            [XmlElement(ElementName = "Input21Pin")]
            public int Input4Pin
            {
                get { return this.HGINIIJEPNJCPAMAIHPLBCFIMDCIPPOFHJLF; }
                set { this.HGINIIJEPNJCPAMAIHPLBCFIMDCIPPOFHJLF = value; }
            }

            [XmlElement(ElementName = "Input21Port")]
            public int Input4Port
            {
                get { return this.ONAKDKGKLGKBKIPMONJGKJJKPCDEKPEDJOGA; }
                set { this.ONAKDKGKLGKBKIPMONJGKJJKPCDEKPEDJOGA = value; }
            }

            [XmlElement(ElementName = "Input21Neg")]
            public int Input4Inverted
            {
                get { return this.NONKMOFMIIOIMDBAKEIJFGIELCEFMDGGPBHO; }
                set { this.NONKMOFMIIOIMDBAKEIJFGIELCEFMDGGPBHO = value; }
            }

            [XmlElement(ElementName = "Input22Active")]
            public int InputProbeEnabled
            {
                get { return this.HHELCNLBPIKJKCJJINCGPKCDOCJDOMDMEMLP; }
                set { this.HHELCNLBPIKJKCJJINCGPKCDOCJDOMDMEMLP = value; }
            }

            [XmlElement(ElementName = "Input22Pin")]
            public int InputProbePin
            {
                get { return this.JMFFNAEJJHEJHGPENFACBNFEJMCCFKDDAPLC; }
                set { this.JMFFNAEJJHEJHGPENFACBNFEJMCCFKDDAPLC = value; }
            }

            [XmlElement(ElementName = "Input22Port")]
            public int InputProbePort
            {
                get { return this.LCBOKJIFGIICLGNGLFEPKJBKAMJOEACPFIOH; }
                set { this.LCBOKJIFGIICLGNGLFEPKJBKAMJOEACPFIOH = value; }
            }

            [XmlElement(ElementName = "Input22Neg")]
            public int InputProbeInverted
            {
                get { return this.LGEMMDIEMAPPOBMLCAOHINKFCGLPAGAAFIJD; }
                set { this.LGEMMDIEMAPPOBMLCAOHINKFCGLPAGAAFIJD = value; }
            }

            [XmlElement(ElementName = "Input25Active")]
            public int InputEstopEnabled
            {
                get { return this.BLOJOLINDGMJGCDFHEHPDFAEIFPNBEKGKHHM; }
                set { this.BLOJOLINDGMJGCDFHEHPDFAEIFPNBEKGKHHM = value; }
            }

            [XmlElement(ElementName = "Input25Pin")]
            public int InputEstopPin
            {
                get { return this.AFELBKMAODJACBHLFGIFHHHAHAKHEJIDAHBJ; }
                set { this.AFELBKMAODJACBHLFGIFHHHAHAKHEJIDAHBJ = value; }
            }

            [XmlElement(ElementName = "Input25Port")]
            public int InputEstopPort
            {
                get { return this.CANPANFPEPAKCHMFBLGHKODEJLOLDJGPNEKH; }
                set { this.CANPANFPEPAKCHMFBLGHKODEJLOLDJGPNEKH = value; }
            }

            [XmlElement(ElementName = "Input25Neg")]
            public int InputEstopInverted
            {
                get { return this.AHEAKIBCBFHABKPMEIEONNPHKMPOCFGGBKJM; }
                set { this.AHEAKIBCBFHABKPMEIEONNPHKMPOCFGGBKJM = value; }
            }

            [XmlElement(ElementName = "Output7Active")]
            public int Output1Enabled
            {
                get { return this.PJAGEBCKBAILBELNGOKPNCJBBNOHOJBIPHJI; }
                set { this.PJAGEBCKBAILBELNGOKPNCJBBNOHOJBIPHJI = value; }
            }

            [XmlElement(ElementName = "Output7Pin")]
            public int Output1Pin
            {
                get { return this.HPMALMGIONPEHJBCDAAPPIBGDOHGLINJCLCH; }
                set { this.HPMALMGIONPEHJBCDAAPPIBGDOHGLINJCLCH = value; }
            }

            [XmlElement(ElementName = "Output7Port")]
            public int Output1Port
            {
                get { return this.CNOGOKPLICPLDLIHPJDCKNIHLDOMBAKLKAGE; }
                set { this.CNOGOKPLICPLDLIHPJDCKNIHLDOMBAKLKAGE = value; }
            }

            [XmlElement(ElementName = "Output7Neg")]
            public int Output1Inverted
            {
                get { return this.KPDDPNFADIDHIMCNEBGFEPFDHNGPBJPBJJBK; }
                set { this.KPDDPNFADIDHIMCNEBGFEPFDHNGPBJPBJJBK = value; }
            }

            [XmlElement(ElementName = "Output8Active")]
            public int Output2Enabled
            {
                get { return this.LGHDCBBOOLMLPJEJMGFNNNCMDMALFCKDPFLH; }
                set { this.LGHDCBBOOLMLPJEJMGFNNNCMDMALFCKDPFLH = value; }
            }

            [XmlElement(ElementName = "Output8Pin")]
            public int Output2Pin
            {
                get { return this.LIHKFODGDKFICJCHKNFKGGPJCFBBLFNGOGAE; }
                set { this.LIHKFODGDKFICJCHKNFKGGPJCFBBLFNGOGAE = value; }
            }

            [XmlElement(ElementName = "Output8Port")]
            public int Output2Port
            {
                get { return this.CKPLMGCPAHOKLJDKLOGDEDIGPBLDEKILPEDP; }
                set { this.CKPLMGCPAHOKLJDKLOGDEDIGPBLDEKILPEDP = value; }
            }

            [XmlElement(ElementName = "Output8Neg")]
            public int Output2Inverted
            {
                get { return this.ECNJDNACDFJGMJOAJFJEDJAGAPNMEIJOADCM; }
                set { this.ECNJDNACDFJGMJOAJFJEDJAGAPNMEIJOADCM = value; }
            }
            #endregion
        }
    }
}
