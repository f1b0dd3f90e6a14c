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
    public class DoubleValidationRule : ValidationRule
    {
        private ResourceDictionary _currentDictionary;

        public DoubleValidationRule()
        {
            // RawProposedValue runs the rule on the text before conversion. This is why the value
            // is cast to string rather than double.
            ValidationStep = ValidationStep.RawProposedValue;
            // The dictionary is captured once, so a later change of the current dictionary does
            // not reach this instance.
            _currentDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }

        /// <summary>
        /// Validates double precision.
        /// </summary>
        /// <param name="value">The input.</param>
        /// <param name="cultureInfo">Текущая культура.</param>
        /// <returns>T/F</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string input;

            //Check if the input is empty.
            if (((string)value).Length > 0)
            {
                input = (string)value;

                //Converts the input string to a double, if unable to convert, the value will be NaN.
                if (!double.IsNaN(HelperMethods.GetDouble(input, double.NaN)))
                {
                    return new ValidationResult(true, null);
                }

                //The input was not converted sucessfully.
                return new ValidationResult(false, _currentDictionary["DoubleInput"]);
            }

            // Empty text gets its own message, separate from text that fails to parse.
            return new ValidationResult(false, _currentDictionary["GetText"]);
        }
    }
}
