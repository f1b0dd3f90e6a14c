/*
 * Turns one comma-separated profile line into a group name and three numbers, each converted with
 * the ToFloat helper.
 */
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Models.ModuleSpecificDocuments
{
    public class VelocityProfileFormat
    {
        #region Properties

        public string GroupName { get; set; }

        public double Index { get; set; }

        public double Position { get; set; }

        public double Velocity { get; set; }

        #endregion Properties

        #region Constructors

        public VelocityProfileFormat(string line)
        {
            // Fields are read by position, and any past the fourth are ignored; a line with fewer
            // than four fields throws IndexOutOfRangeException.
            var split = line.Split(',');
            GroupName = split[0];
            Index = split[1].ToFloat();
            Position = split[2].ToFloat();
            Velocity = split[3].ToFloat();
        }        
        #endregion Constructors
    }
}
