/*
 * Holds the limits that StepsFrequencyValidationRule reads. Velocity, StepsPerUnit and
 * MaxStepsFrequency are dependency properties, so XAML can bind them to live values even though a
 * ValidationRule is not itself a binding target. Each defaults to NaN, which the rule treats as no
 * limit.
 */
using System.Windows;

namespace BrilaDex.GUI.Validation
{
    public class StepsFrequencyWrapper : DependencyObject
    {
        public double Velocity
        {
            get => (double) GetValue(VelocityProperty);
            set => SetValue(VelocityProperty, value);
        }

        public double StepsPerUnit
        {
            get => (double) GetValue(StepsPerUnitProperty);
            set => SetValue(StepsPerUnitProperty, value);
        }

        public double MaxStepsFrequency
        {
            get => (double) GetValue(MaxStepsFrequencyProperty);
            set => SetValue(MaxStepsFrequencyProperty, value);
        }

        /// <summary>
        /// These two are plain CLR properties, so they cannot be bound. With the double.MinValue
        /// default, no finite input falls below them.
        /// </summary>
        public double MinStepsFrequency { get; set; } = double.MinValue;

        public double MinVelocity { get; set; } = double.MinValue;

        public StepsFrequencyWrapper()
        {
            ;
        }

        public static readonly DependencyProperty VelocityProperty =
            DependencyProperty.Register("Velocity", typeof(double), typeof(StepsFrequencyWrapper),
                new FrameworkPropertyMetadata(double.NaN));

        public static readonly DependencyProperty StepsPerUnitProperty =
            DependencyProperty.Register("StepsPerUnit", typeof(double), typeof(StepsFrequencyWrapper),
                new FrameworkPropertyMetadata(double.NaN));


        public static readonly DependencyProperty MaxStepsFrequencyProperty =
            DependencyProperty.Register("MaxStepsFrequency", typeof(double), typeof(StepsFrequencyWrapper),
                new FrameworkPropertyMetadata(double.NaN));
    }
}
