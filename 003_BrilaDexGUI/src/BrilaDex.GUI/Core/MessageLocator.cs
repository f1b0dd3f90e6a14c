using System.Collections.Generic;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Messages shown to the user on events from the server.
    /// </summary>
    public enum MessageId
    {
        APP_ERROR_INFO_NOTIFICATION_LOCKED
    }

    /// <summary>
    /// Gives the text of a message.
    /// </summary>
    public static class MessageLocator
    {
        static readonly Dictionary<MessageId, string> Messages = new Dictionary<MessageId, string>
        {
            { MessageId.APP_ERROR_INFO_NOTIFICATION_LOCKED, "The machine is in read-only mode: the action was refused." }
        };

        public static string GetLocalizedString(MessageId id)
        {
            return Messages[id];
        }
    }
}
