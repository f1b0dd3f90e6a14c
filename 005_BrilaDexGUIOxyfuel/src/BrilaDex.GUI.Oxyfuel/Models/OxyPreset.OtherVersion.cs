/*
 * Holds ten double settings as plain auto-properties on a ModelBase subclass, with no defaults, no
 * validation and no change notification, so each value is stored and returned exactly as set.
 */
using GalaSoft.MvvmLight;
using System.Xml.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Oxyfuel.ViewModels;

namespace BrilaDex.GUI.Oxyfuel.Models
{
    public class OxyPreset: ModelBase
    {        
        #region fields
        public double RapidHeight { get; set; }

        public double ProbeRadius { get; set; }

        public double NozzleHeight { get; set; }

        public double RegDelay { get; set; }

        public double RegSpeed { get; set; }

        public double PipeDiameter { get; set; }

        public double PreheatDelay { get; set; }

        public double PreheatOffDelay { get; set; }

        public double BurningDelay { get; set; }

        public double CutOffDelay { get; set; }
        #endregion

    }
}
