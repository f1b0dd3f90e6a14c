/*
 * A ShuttleValue for the WHB04B model: both constructors set DeviceModel to WHB04B, and
 * StringToDisplay is the text that goes into its output frame.
 */
namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class WHB04BValue : ShuttleValue
    {
        public string StringToDisplay;

        public WHB04BValue()
        {
            DeviceModel = XHCDevices.WHB04B;
        }

        public WHB04BValue(string stringToDisplay)
        {
            this.StringToDisplay = stringToDisplay;
            DeviceModel = XHCDevices.WHB04B;
        }
    }
}
