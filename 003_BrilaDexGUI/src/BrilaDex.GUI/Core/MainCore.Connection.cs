namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        /// <summary>
        /// Asks the server to enter read-only mode (no password needed) or to leave it (the current password).
        /// </summary>
        internal void SetClientReadonly(bool isReadonly, string password)
        {
            _commandDispatcher.SendAction(CreateSetReadOnlyAction(isReadonly, password));
        }
    }
}
