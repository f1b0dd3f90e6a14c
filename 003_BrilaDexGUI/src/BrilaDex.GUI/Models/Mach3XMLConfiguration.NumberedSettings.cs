/*
 * Holds 314 private numeric fields, setting1 to setting314, on the PreferencesAttribute type
 * nested in Mach3XMLConfiguration. No method, property or constructor is declared here, so these
 * fields are only storage. Because they are private, only code inside PreferencesAttribute can
 * read or write them, and as a partial class that includes any other declaration of it in the same
 * assembly. 273 of the fields are int and 41 are double, and every double lies between setting139
 * and setting203. Nothing here sets an initial value, so each field starts at its type's default
 * of zero.
 */
namespace BrilaDex.GUI.Models
{
    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {
            /// <summary>
            /// setting1 through setting138 form one unbroken run of 138 int fields. An int holds
            /// whole numbers from -2,147,483,648 to 2,147,483,647. In C#'s default unchecked
            /// context, adding past the top wraps around instead of throwing, so int.MaxValue + 1
            /// gives int.MinValue.
            /// </summary>
            private int setting1;

            private int setting2;

            private int setting3;

            private int setting4;

            private int setting5;

            private int setting6;

            private int setting7;

            private int setting8;

            private int setting9;

            private int setting10;

            private int setting11;

            private int setting12;

            private int setting13;

            private int setting14;

            private int setting15;

            private int setting16;

            private int setting17;

            private int setting18;

            private int setting19;

            private int setting20;

            private int setting21;

            private int setting22;

            private int setting23;

            private int setting24;

            private int setting25;

            private int setting26;

            private int setting27;

            private int setting28;

            private int setting29;

            private int setting30;

            private int setting31;

            private int setting32;

            private int setting33;

            private int setting34;

            private int setting35;

            private int setting36;

            private int setting37;

            private int setting38;

            private int setting39;

            private int setting40;

            private int setting41;

            private int setting42;

            private int setting43;

            private int setting44;

            private int setting45;

            private int setting46;

            private int setting47;

            private int setting48;

            private int setting49;

            private int setting50;

            private int setting51;

            private int setting52;

            private int setting53;

            private int setting54;

            private int setting55;

            private int setting56;

            private int setting57;

            private int setting58;

            private int setting59;

            private int setting60;

            private int setting61;

            private int setting62;

            private int setting63;

            private int setting64;

            private int setting65;

            private int setting66;

            private int setting67;

            private int setting68;

            private int setting69;

            private int setting70;

            private int setting71;

            private int setting72;

            private int setting73;

            private int setting74;

            private int setting75;

            private int setting76;

            private int setting77;

            private int setting78;

            private int setting79;

            private int setting80;

            private int setting81;

            private int setting82;

            private int setting83;

            private int setting84;

            private int setting85;

            private int setting86;

            private int setting87;

            private int setting88;

            private int setting89;

            private int setting90;

            private int setting91;

            private int setting92;

            private int setting93;

            private int setting94;

            private int setting95;

            private int setting96;

            private int setting97;

            private int setting98;

            private int setting99;

            private int setting100;

            private int setting101;

            private int setting102;

            private int setting103;

            private int setting104;

            private int setting105;

            private int setting106;

            private int setting107;

            private int setting108;

            private int setting109;

            private int setting110;

            private int setting111;

            private int setting112;

            private int setting113;

            private int setting114;

            private int setting115;

            private int setting116;

            private int setting117;

            private int setting118;

            private int setting119;

            private int setting120;

            private int setting121;

            private int setting122;

            private int setting123;

            private int setting124;

            private int setting125;

            private int setting126;

            private int setting127;

            private int setting128;

            private int setting129;

            private int setting130;

            private int setting131;

            private int setting132;

            private int setting133;

            private int setting134;

            private int setting135;

            private int setting136;

            private int setting137;

            private int setting138;

            /// <summary>
            /// From setting139 the field types begin to alternate. Fields setting139 to setting165
            /// repeat one nine-field shape three times: five doubles, one int, one double, then two
            /// ints. For example, setting139 to setting143 are double, setting144 is int,
            /// setting145 is double, setting146 and setting147 are int, and setting148 starts the
            /// next copy.
            /// </summary>
            private double setting139;

            private double setting140;

            private double setting141;

            private double setting142;

            private double setting143;

            /// <summary>
            /// setting144 sits among doubles but is an int, so storing a double in it needs an
            /// explicit cast. That cast truncates toward zero: (int)2.9 gives 2 and (int)-2.9 gives
            /// -2.
            /// </summary>
            private int setting144;

            private double setting145;

            private int setting146;

            private int setting147;

            /// <summary>
            /// setting148 starts the second copy of the nine-field shape, which runs to setting156
            /// and ends with the int pair setting155 and setting156.
            /// </summary>
            private double setting148;

            private double setting149;

            private double setting150;

            private double setting151;

            private double setting152;

            private int setting153;

            private double setting154;

            private int setting155;

            private int setting156;

            /// <summary>
            /// setting157 starts the third and last nine-field copy, which ends with the int pair
            /// setting164 and setting165.
            /// </summary>
            private double setting157;

            private double setting158;

            private double setting159;

            private double setting160;

            private double setting161;

            private int setting162;

            private double setting163;

            private int setting164;

            private int setting165;

            /// <summary>
            /// From setting166 the shape shortens to eight fields by dropping the second trailing
            /// int: five doubles, one int, one double, one int. Three such copies cover setting166
            /// to setting189, starting at setting166, setting174 and setting182. Each of the six
            /// copies holds six doubles, which gives the 36 doubles in this stretch.
            /// </summary>
            private double setting166;

            private double setting167;

            private double setting168;

            private double setting169;

            private double setting170;

            private int setting171;

            private double setting172;

            private int setting173;

            /// <summary>
            /// setting174 begins the second eight-field copy, which ends with the int setting181.
            /// </summary>
            private double setting174;

            private double setting175;

            private double setting176;

            private double setting177;

            private double setting178;

            private int setting179;

            private double setting180;

            private int setting181;

            /// <summary>
            /// setting182 begins the third eight-field copy. Its closing int, setting189, runs
            /// straight into the plain int run that follows.
            /// </summary>
            private double setting182;

            private double setting183;

            private double setting184;

            private double setting185;

            private double setting186;

            private int setting187;

            private double setting188;

            private int setting189;

            /// <summary>
            /// setting190 to setting196 are ints. Together with setting189, which closes the last
            /// eight-field copy, they make eight ints in a row from setting189 to setting196.
            /// </summary>
            private int setting190;

            private int setting191;

            private int setting192;

            private int setting193;

            private int setting194;

            private int setting195;

            private int setting196;

            /// <summary>
            /// setting197 to setting199 are three doubles. A double starts at 0.0 when unassigned.
            /// Any int stored into it converts implicitly and exactly, because every int value fits
            /// within a double's 53-bit significand; for example, 2,147,483,647 becomes
            /// 2147483647.0 with nothing lost.
            /// </summary>
            private double setting197;

            private double setting198;

            private double setting199;

            /// <summary>
            /// setting200 and setting201 are the two ints that separate the last two groups of
            /// doubles.
            /// </summary>
            private int setting200;

            private int setting201;

            /// <summary>
            /// setting202 and setting203 are the last doubles in the type; every field after them
            /// is an int.
            /// </summary>
            private double setting202;

            private double setting203;

            /// <summary>
            /// setting204 through setting314 are 111 int fields with no doubles among them. This is
            /// the second-longest run of a single type, after the opening 138 ints.
            /// </summary>
            private int setting204;

            private int setting205;

            private int setting206;

            private int setting207;

            private int setting208;

            private int setting209;

            private int setting210;

            private int setting211;

            private int setting212;

            private int setting213;

            private int setting214;

            private int setting215;

            private int setting216;

            private int setting217;

            private int setting218;

            private int setting219;

            private int setting220;

            private int setting221;

            private int setting222;

            private int setting223;

            private int setting224;

            private int setting225;

            private int setting226;

            private int setting227;

            private int setting228;

            private int setting229;

            private int setting230;

            private int setting231;

            private int setting232;

            private int setting233;

            private int setting234;

            private int setting235;

            private int setting236;

            private int setting237;

            private int setting238;

            private int setting239;

            private int setting240;

            private int setting241;

            private int setting242;

            private int setting243;

            private int setting244;

            private int setting245;

            private int setting246;

            private int setting247;

            private int setting248;

            private int setting249;

            private int setting250;

            private int setting251;

            private int setting252;

            private int setting253;

            private int setting254;

            private int setting255;

            private int setting256;

            private int setting257;

            private int setting258;

            private int setting259;

            private int setting260;

            private int setting261;

            private int setting262;

            private int setting263;

            private int setting264;

            private int setting265;

            private int setting266;

            private int setting267;

            private int setting268;

            private int setting269;

            private int setting270;

            private int setting271;

            private int setting272;

            private int setting273;

            private int setting274;

            private int setting275;

            private int setting276;

            private int setting277;

            private int setting278;

            private int setting279;

            private int setting280;

            private int setting281;

            private int setting282;

            private int setting283;

            private int setting284;

            private int setting285;

            private int setting286;

            private int setting287;

            private int setting288;

            private int setting289;

            private int setting290;

            private int setting291;

            private int setting292;

            private int setting293;

            private int setting294;

            private int setting295;

            private int setting296;

            private int setting297;

            private int setting298;

            private int setting299;

            private int setting300;

            private int setting301;

            private int setting302;

            private int setting303;

            private int setting304;

            private int setting305;

            private int setting306;

            private int setting307;

            private int setting308;

            private int setting309;

            private int setting310;

            private int setting311;

            private int setting312;

            private int setting313;

            /// <summary>
            /// setting314 is the last field. The int counts add up as 138 before setting139, 15
            /// inside the alternating stretch (three per nine-field copy and two per eight-field
            /// copy), 7 from setting190 to setting196, 2 at setting200 and setting201, and 111
            /// here, giving 273. The remaining 36 + 3 + 2 = 41 fields are doubles.
            /// </summary>
            private int setting314;
        }
    }
}
