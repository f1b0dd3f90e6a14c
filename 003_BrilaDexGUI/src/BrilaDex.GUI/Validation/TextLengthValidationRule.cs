/*
 * Rejects text shorter than MinLength or longer than MaxLength, returning a localized message
 * followed directly by the limit. The defaults of 0 and int.MaxValue accept any length.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.Validation
{
    public class TextLengthValidationRule : ValidationRule
    {
        private readonly ResourceDictionary _localizationDictionary;

        public int MinLength { get; set; }

        public int MaxLength { get; set; } = int.MaxValue;

        public TextLengthValidationRule()
        {
            _localizationDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            // RawProposedValue runs the rule on the text as typed, before any conversion to the
            // bound property's type.
            ValidationStep = ValidationStep.RawProposedValue;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Null and non-string values pass, since they have no length to check.
            if (!(value is string returnValue))
            {
                return new ValidationResult(true, null);
            }

            if (returnValue.Length < MinLength)
            {
                return new ValidationResult(false,
                    string.Concat((_localizationDictionary["TextLengthValidationRule_WrongLenMin"] as string),
                        "", MinLength));
            }

            // Both bounds are inclusive: with MaxLength 10, a ten-character string passes and an
            // eleven-character string fails.
            return returnValue.Length > MaxLength
                ? new ValidationResult(false,
                    string.Concat((_localizationDictionary["TextLengthValidationRule_WrongLenMax"] as string),
                        "", MaxLength))
                : new ValidationResult(true, null);
        }
    }
}
