using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrilaDex.GUI.Models
{
    /*!
     * \brief This class is used to return the control values to the client.
     */
    [Serializable]
    public class ControlChange
    {
        #region Properties

        // Header
        public CMDHeader Header { get; set; }

        // Controls values
        public ControlChangeInfo[] ChangeInfo { get; set; }

        #endregion

        #region Constructors

        /*!
         * \brief Constructor of ControlChange.
         * \param header The header that will be exported in this Command.
         * \param changeInfo The array of ControlChangeInfo, which stores control value.
         */
        public ControlChange(CMDHeader header, ControlChangeInfo[] changeInfo)
        {
            // The header is stored as given, and a null header is accepted.
            this.Header = header;
            // Only the array reference is kept, so later changes the caller makes to its elements
            // show up in this command.
            this.ChangeInfo = changeInfo;
        }

        /*!
         * \brief Default constructor of ControlChange.
         */
        public ControlChange() { }

        #endregion
    }
}
