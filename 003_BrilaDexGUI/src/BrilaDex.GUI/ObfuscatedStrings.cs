using System.Collections.Generic;

namespace BrilaDex.GUI
{
    /// <summary>
    /// The numbered string table the obfuscated code reads (MDKNOLMJ...OBFMIK...DNAHBJHL(n)): each number is the
    /// string its call site needs (a property name raised, a resource key). Add the numbers your part calls.
    /// </summary>
    public sealed class MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
    {
        private static readonly Dictionary<int, string> Table = new Dictionary<int, string>
        {
            { 65260, "Caption" },   // UserMacro.Caption changed
            { 133432, "Action" },   // UserMacro.Action changed
            { 32846, "VisualizationQuality" },  // VisualizationQualityVariant.VisualizationQuality changed
            { 133448, "FriendlyName" },         // VisualizationQualityVariant.FriendlyName changed
            { 135166, "Description" },          // HardwarePin.Description changed
            { 55954, "Licence type applied to the features" },                  // LicenseFeatureManager
            { 56024, "Licence type change from an unknown sender ignored" },
            { 56154, "Licence type undefined: the features stay off" },
            { 56286, "Unknown licence type: the features stay off" },
            { 26070, "F" },                                                     // TextToDoubleConverter: fixed-point format
            { 2946, "/BrilaDex.GUI.Oxyfuel;component/views/mainwindow/dstate4axiscoordinates.xaml" },   // Oxyfuel dState4AxisCoordinates.InitializeComponent
            { 3134, "/BrilaDex.GUI.Oxyfuel;component/views/mainwindow/dstatecontrols.xaml" }            // Oxyfuel dStateControls.InitializeComponent
        };

        public static MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE { get; } = new MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL();

        public string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(int id)
        {
            return Table.TryGetValue(id, out var value) ? value : string.Empty;
        }
    }

    /// <summary>
    /// The obfuscator's runtime set-up calls (GIKFNJ...DCJGEE...()); this build has no runtime to set up.
    /// </summary>
    public sealed class GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO
    {
        public static GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA { get; } = new GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO();

        public void GFMEJENLBJHOHHCPBAGPOKHPLIAHCMCKJIIC()
        {
        }

        public void COCNDFMJFBIKEBNACJHPDGAABMNLFPGGFCGK()
        {
        }
    }
}
