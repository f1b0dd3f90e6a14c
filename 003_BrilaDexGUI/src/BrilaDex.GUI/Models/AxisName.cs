using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// An axis of the machine with the name the user gave it.
    /// </summary>
    public class AxisName
    {
        public AxisName(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>
    /// A distance unit with its localized name, as the settings list it.
    /// </summary>
    public class DistanceUnitsModel
    {
        public DistanceUnitsModel(DistanceUnits unit, string displayName)
        {
            Unit = unit;
            DisplayName = displayName;
        }

        public DistanceUnits Unit { get; }

        public string DisplayName { get; set; }

        public bool IsTypeDistanceUnit(DistanceUnits unit) => Unit == unit;

        public override string ToString() => DisplayName;
    }

    /// <summary>
    /// Options of the settings dialog currently open.
    /// </summary>
    public class DialogOptions
    {
    }

    public partial class AddServerTimerState
    {
        /// <summary>
        /// The state of the server search timer when no search runs.
        /// </summary>
        public static AddServerTimerState Stopped => new AddServerTimerState(false) { Canceled = true };
    }
}
