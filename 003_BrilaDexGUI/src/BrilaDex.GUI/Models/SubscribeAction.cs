using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// SubscribeAction is a class that is used for performing a subscription action.
    /// </summary>
    [Serializable]
    public class SubscribeAction
    {
        #region Properties

        /// <summary>
        /// Get/Set the command header.
        /// </summary>
        public CMDHeader Header { get; set; }

        /// <summary>
        /// Get/Set the information of the control that subscribed.
        /// </summary>
        public ControlId[] ControlsInfo { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of SubscribeAction class.
        /// </summary>
        /// <param name="header">The header of subscription.</param>
        /// <param name="controlsInfo">The IDs of the controls that subscribed.</param>
        public SubscribeAction(CMDHeader header, ControlId[] controlsInfo)
        {
            this.Header = header;
            // Only the array reference is kept. Null or an empty array is accepted, so readers of
            // ControlsInfo need to handle both.
            this.ControlsInfo = controlsInfo;
        }

        /// <summary>
        /// Default constructor of SubscribeAction class.
        /// </summary>
        public SubscribeAction() { }

        #endregion
    }
}
