namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// A motor and the axis it is mapped to.
    /// </summary>
    public class MotorMappingData
    {
        public int MotorID { get; private set; }

        public int MappedAxisID { get; private set; }

        public string MotorName { get; private set; }

        public string MappedAxisName { get; private set; }

        public MotorMappingData(int motorID, int mappedAxisID, string motorName, string mappedAxisName)
        {
            MotorID = motorID;
            MappedAxisID = mappedAxisID;
            MotorName = motorName;
            MappedAxisName = mappedAxisName;
        }
    }
}
