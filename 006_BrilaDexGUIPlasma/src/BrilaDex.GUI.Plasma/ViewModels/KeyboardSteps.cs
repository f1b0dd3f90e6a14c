namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// The steps of the +/- buttons of the preset library window (PresetViewModel.SetParameter), read from the
    /// move parameters (Linear, PureMS) and regulation parameters (the others) view models.
    /// </summary>
    public sealed class KeyboardSteps
    {
        internal static readonly KeyboardSteps Default = new KeyboardSteps();

        /// <summary>Distances (mm) and feeds (mm/min).</summary>
        public LinearSteps Linear { get; } = new LinearSteps(0.1, 10);

        /// <summary>Regulation speeds (mm/min).</summary>
        public LinearSteps Speed { get; } = new LinearSteps(0.1, 10);

        /// <summary>Pierce delay and arc transfer time (s).</summary>
        public double PureMS => 0.01;

        public double Voltage_V => 1;

        public double Divider => 1;

        /// <summary>Regulation delay (s).</summary>
        public double Delay_iS => 0.1;

        public double BurnAmount_MM => 0.1;

        public double Diameter => 1;

        public double ArcSlowdownRadius => 0.5;

        public double ArcSlowdownPercent => 1;

        public sealed class LinearSteps
        {
            internal LinearSteps(double mm, double mmPerMin)
            {
                MM = mm;
                MMperMIN = mmPerMin;
            }

            public double MM { get; }

            public double MMperMIN { get; }
        }
    }

    public partial class MoveParamsViewModel
    {
        /// <summary>The steps the preset library window changes the move parameters by.</summary>
        public KeyboardSteps KeyboardStep => KeyboardSteps.Default;
    }

    public partial class RegulationParamsViewModel
    {
        /// <summary>The steps the preset library window changes the regulation parameters by.</summary>
        public KeyboardSteps KeyboardStep => KeyboardSteps.Default;
    }
}
