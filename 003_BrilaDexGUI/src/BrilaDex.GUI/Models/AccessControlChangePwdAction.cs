using System;

using System.Xml.Serialization;
using VisualizationControl;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// This class is action for new password setting.
    /// </summary>
    [Serializable]
    public class AccessControlChangePwdAction
    {
        /// <summary>
        /// Header is not set by the constructor and stays null until a caller assigns it.
        /// </summary>
        private CMDHeader m_header;
        private byte[]    m_newHash;
        private byte[]    m_oldHash;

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
        public byte[] NewHash
        {
            get { return m_newHash; }
            // Private setter: only the constructor assigns the hashes.
            private set { m_newHash = value; }
        }

        /// <summary>
        /// Password hash, encrypted by <see cref="BrilaDex.GUI.Models.SecUtils"/>.
        /// </summary>
        public byte[] OldHash
        {
            get { return m_oldHash; }
            private set { m_oldHash = value; }
        }

        /// <summary>
        /// Constructuor.
        /// </summary>
        /// <param name="oldHash"><see cref="BrilaDex.GUI.Models.SecUtils"/> encyrpted password.</param>
        /// <param name="newHash"><see cref="BrilaDex.GUI.Models.SecUtils"/> encyrpted password.</param>
        public AccessControlChangePwdAction( Byte[] oldHash, Byte[] newHash)
        {
            // Both hashes are kept as the caller's arrays, not copies, so later changes to those
            // arrays show up here; null is accepted unchecked.
            this.OldHash = oldHash;
            this.NewHash = newHash;
        }
    }
}
