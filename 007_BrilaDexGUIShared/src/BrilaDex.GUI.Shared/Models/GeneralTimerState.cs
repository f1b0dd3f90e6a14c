/*
 * Mutable holder of a tick count and a cancellation flag.
 */
namespace BrilaDex.GUI.Shared.Models
{
    public class GeneralTimerState
    {
        public int Ticks;
        public bool Canceled;
    }
}
