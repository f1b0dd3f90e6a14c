/*
 * A plain mutable holder for a minimum and a maximum, both 0.0 by default; nothing keeps the
 * minimum at or below the maximum, and the setters raise no notifications.
 */
namespace BrilaDex.Plugins.Pendant.Models
{
    public class MinMaxPair
    {
        private double _minValue;
        private double _maxValue;

        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public MinMaxPair()
        {
            _minValue = 0.0;
            _maxValue = 0.0;
        }

        public MinMaxPair(double min, double max)
        {
            _minValue = min;
            _maxValue = max;
        }
    }
}
