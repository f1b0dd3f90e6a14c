/*
 * Immutable value pairing the work and machine coordinate IDs of one axis; the constructor fixes
 * both and they are exposed read-only.
 */
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.Models
{
    public struct AxisCoordPair
    {
        private CompositeID _workCoordID;
        private CompositeID _machineCoordID;

        public CompositeID WorkCoordID { get { return _workCoordID; } }
        public CompositeID MachineCoordID { get { return _machineCoordID; } }

        public AxisCoordPair(CompositeID workCoordID, CompositeID machineCoordID)
        {
            this._workCoordID = workCoordID;
            this._machineCoordID = machineCoordID;
        }
    }
}
