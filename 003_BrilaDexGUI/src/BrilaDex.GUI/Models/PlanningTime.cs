using System;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// A machining time the server counts in seconds (elapsed, time to complete), shown as a time span.
    /// </summary>
    public struct PlanningTime
    {
        private readonly TimeSpan _span;

        public PlanningTime(double seconds)
        {
            _span = TimeSpan.FromSeconds(seconds);
        }

        public static explicit operator PlanningTime(double seconds)
        {
            return new PlanningTime(seconds);
        }

        public string ToString(string format)
        {
            return _span.ToString(format);
        }

        public override string ToString()
        {
            return _span.ToString();
        }
    }
}
