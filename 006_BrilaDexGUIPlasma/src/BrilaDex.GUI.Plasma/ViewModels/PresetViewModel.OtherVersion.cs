/*
 * Holds twenty numeric settings as plain auto-properties on a partial view model class; the type's
 * other members live in other parts of the partial class.
 */
using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class PresetViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Each of these values starts at 0 and keeps whatever double it is given, including
        /// negative or NaN values, because the setters perform no checks.
        /// </summary>
        public double CuttingFeed { get; set; }      
        public double ProbeStartHeight { get; set; }   
        public double ProbeFeed { get; set; }      
        public double PierceHeight { get; set; }      
        public double PierceDelay { get; set; }        
        public double CuttingHeight { get; set; }     
        public double DurationArcTransfer { get; set; }                 
        public double RapidHeight { get; set; }      
        public double ProbeRadius { get; set; }      
        public double NozzleHeight { get; set; }      
        public double VoltageDesired { get; set; }     
        public double VoltageExcess { get; set; }      
        public double VoltageDivider { get; set; }     
        public double RegulationDelay { get; set; }     
        public double SmartBurnHeight { get; set; } 
        public double RegulationSpeed { get; set; }       
        public double RegulationSpeedMin { get; set; }  
        public double TubeDiameter { get; set; }     
        public double ArcSlowdownRadius { get; set; }     
        /// <summary>
        /// Like the others, assigning this property raises no PropertyChanged event, even though
        /// the class derives from ViewModelBase.
        /// </summary>
        public double ArcSlowdownPercent { get; set; }

        #endregion
    }
}
