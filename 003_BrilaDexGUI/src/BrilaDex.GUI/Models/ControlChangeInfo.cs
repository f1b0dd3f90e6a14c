using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrilaDex.GUI.Models
{
    /*!
     * \brief This class is used to store the control value of the subscribed control.
     * It is used in the ControlChange class.
     */
    [Serializable]
    public class ControlChangeInfo
    {
        #region Properties

        // Control info
        public ControlId controlInfo { get; set; }

        // Control raw value
        public double ControlValue { get; set; }
        #endregion

        #region Constructors

        /*!
         * \brief Constructor of ControlChangeInfo.
         * \param controlInfo The control info the this value represents.
         * \param controlValue The control raw value.
         */
        public ControlChangeInfo(ControlId controlInfo, double controlValue)
        {
            // Renaming controlInfo changes the name of its auto-property backing field, which
            // binary serialization records, so the lower-case name is kept as is.
            this.controlInfo = controlInfo;
            // The raw value is kept unscaled, and NaN or infinities pass through unchecked.
            this.ControlValue = controlValue;
        }

        /*!
         * \brief Default constructor of ControlChangeInfo.
         */
        public ControlChangeInfo() { }

        #endregion
    }
}
