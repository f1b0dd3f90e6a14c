/*
 * Holds a status flag value and up to two byte-array payloads, and notifies bindings when the
 * status changes. Each constructor fills a different combination of these.
 */
using System.ComponentModel;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Messages
{
    internal  class StatusMessage: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private StatusFlags status;
        public StatusFlags Status
        {
            get => this.status;
            set
            {
                this.status = value;
                // Notification is raised after the field is stored, so listeners that read Status
                // get the new value.
                PropertyChanged.Raise(this, "Status");
            }
        }

        /// <summary>
        /// A flags enum, so values can be combined bitwise.
        /// </summary>
        [System.Flags]
        internal enum StatusFlags
        {
            PassRequired = 2
        }
        #region Fields

        object extraData;
        object data;
        #endregion
        #region Constructors
        public StatusMessage()
        {
            this.data = null;
            this.extraData = null;
        }

        public StatusMessage(StatusFlags c)
        {
            this.data = null;
            this.status = c;
            this.extraData = null;
        }

        public StatusMessage(int c)
        {
            this.data = null;
            // The integer is cast directly, so values with no named flag, such as 3, are kept as
            // they are.
            this.status = (StatusFlags) c;
            this.extraData = null;
        }

        /// <summary>
        /// Status keeps its default of zero here, so no flag is set.
        /// </summary>
        public StatusMessage(byte[] c)
        {
            this.data = c;
            this.extraData = null;
        }

        public StatusMessage(byte[] c, byte[] d)
        {
            this.extraData = d;
            this.data = c;
        }
        #endregion
    }
}
