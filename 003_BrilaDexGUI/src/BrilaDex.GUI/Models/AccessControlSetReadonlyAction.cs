using System;
using System.Linq;

using System.Xml.Serialization;
using VisualizationControl;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// This class define message to enable/disable readonly mode.
    /// </summary>
    [Serializable]
    public class AccessControlSetReadonlyAction
    {
        /// <summary>
        /// Header is not set by the constructor and stays null until a caller assigns it.
        /// </summary>
        private CMDHeader m_header;
        private byte[]    m_hash;
        private Boolean   m_readonly;

        /// <summary>
        /// <see cref="BrilaDex.GUI.Models.CMD_t"/> constant, CMD_ACCESS_CONTROL.
        /// </summary>
        public CMDHeader Header
        {
            get { return m_header; }
            set { m_header = value; }
        }

        /// <summary>
        /// Password hash, encrypted by <see cref="BrilaDex.GUI.Models.SecUtils"/>.
        /// </summary>
        public byte[] Hash
        {
            get { return m_hash; }
            private set { m_hash = value; }
        }

        /// <summary>
        /// Setting readonly true will enable readonly mode and protect robot from accidential change.
        /// </summary>
        public Boolean Readonly
        {
            get { return m_readonly; }
            // Private setter: only the constructor decides the mode, so a different mode needs a
            // new action.
            private set { m_readonly = value; }
        }
        
        /// <summary>
        /// Constructuor.
        /// </summary>
        /// <param name="hash"><see cref="BrilaDex.GUI.Models.SecUtils"/> encyrpted password.</param>
        /// <param name="isReadonly">True readonly mode is need, false otherwise.</param>
        public AccessControlSetReadonlyAction(Byte[] hash, Boolean isReadonly)
        {
            // The hash is kept as the caller's array, not a copy, and null is accepted unchecked.
            this.Hash = hash;
            this.Readonly = isReadonly;
        }
    }
}
