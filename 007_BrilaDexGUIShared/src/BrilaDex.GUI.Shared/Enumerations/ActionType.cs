namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// An action the client asks of the server as a button press; each value is the index number of its button
    /// (PMControlType.Button).
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// The server and the client are to be updated together: the server shuts down for the updater
        /// (PMID.BtnShutdownServerID).
        /// </summary>
        UpdateBoth = 2102
    }
}

namespace BrilaDex.GUI.Shared.Models
{
    using BrilaDex.GUI.Shared.Enumerations;

    public partial class CompositeID
    {
        /// <summary>
        /// The button that carries an action to the server.
        /// </summary>
        public CompositeID(ActionType action) : this(PMControlType.Button, (int)action)
        {
        }
    }
}
