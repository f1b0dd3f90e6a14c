/*
 * Holds values for a pendant display. The base carries only the model, and the WHB04L subclass's
 * fields match the value arguments of WHB04LOutputFrame's constructor one to one.
 */
namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class ShuttleValue
    {
        public XHCDevices DeviceModel;
    }

    public class WHB04LValue : ShuttleValue
    {
        public double         WorkX;
        public double         WorkY;
        public double         WorkZ;

        public double         MachineX;
        public double         MachineY;
        public double         MachineZ;

        public double         FRO;
        public double         SRO;

        public double         CurrentFeed;
        public double         CurrentSpindle;

        public JogStepDisplayMode        StepValue;
        /// <summary>
        /// Matches the units byte of WHB04LOutputFrame, where only 1 selects inch and any other
        /// value gives millimetres.
        /// </summary>
        public byte                      CurrentUnits;

        public WHB04LValue()
        {
            DeviceModel = XHCDevices.WHB04L;
        }
    }
}
