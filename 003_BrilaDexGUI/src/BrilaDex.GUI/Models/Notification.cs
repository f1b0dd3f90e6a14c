
namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// A warning shown in the notifications list: its caption and text.
    /// </summary>
    public class Notification
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }
    }
}
