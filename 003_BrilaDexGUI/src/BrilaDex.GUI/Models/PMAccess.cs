using System;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Access-control state the server returns after a read-only or password request.
    /// </summary>
    public class PMAccess
    {
        [Flags]
        public enum AccessMode
        {
            None = 0,
            ModeLocked = 1,
            PasswordSet = 2
        }

        public AccessMode Mode { get; private set; }

        public PMAccess(int status)
        {
            Mode = (AccessMode)status;
        }
    }
}
