/*
 * Accepts text only when it parses as a double and lies within the inclusive range Min to Max,
 * returning a localized error otherwise. The inherited rule first handles empty and unparsable
 * input, and its result is returned unchanged when it fails. Only then is the text parsed again
 * and compared with each bound.
 */
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using BrilaDex.GUI.Shared.Helpers;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.Validation
{
    /// <summary>
    /// Implements a rule for checking double.
    /// </summary>
    public class AxisAccelerationRule : DoubleValidationRule
    {
        ResourceDictionary _currentDictionary;
        private double _max;
        private double _min;

        public AxisAccelerationRule()
        {
            _currentDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }

        /// <summary>
        /// Min and Max default to 0, so a rule whose bounds are never set accepts only 0.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// Validates double precision.
        /// </summary>
        /// <param name="value">The input.</param>
        /// <param name="cultureInfo">Текущая культура.</param>
        /// <returns>T/F</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double acceleration;

            ValidationResult parentResult = base.Validate(value, cultureInfo);

            if (parentResult.IsValid)
            {
                acceleration = HelperMethods.GetDouble((string)value, double.NaN);

                // The message names the bound that was crossed: with Min 0.5 and input "0.2", the
                // text is the localized "Acceleration" entry followed by " value 0.5".
                if (acceleration < Min) return new ValidationResult(false, (_currentDictionary["Acceleration"] as string) + " value " + Min);
                if (acceleration > Max) return new ValidationResult(false, (_currentDictionary["Acceleration"] as string) + " value " + Max);
                return new ValidationResult(true, null);
            }
            return parentResult;
        }
    }
}
