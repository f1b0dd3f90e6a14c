/*
 * Checks raw text as an email address and returns one of two localized messages: one for empty or
 * non-string input, and another when the utility check rejects the format.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;

namespace BrilaDex.GUI.Validation
{
    class EmailCorrectValidationRule : ValidationRule
    {
        private readonly ResourceDictionary _currentDictionary;

        public EmailCorrectValidationRule()
        {
            ValidationStep = ValidationStep.RawProposedValue;
            _currentDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }

        public override ValidationResult Validate(object valueToValidate, System.Globalization.CultureInfo culture)
        {
            // The as cast gives null for a value that is not a string, so such a value gets the
            // empty-input message instead of throwing.
            string value = valueToValidate as string;
            if (string.IsNullOrEmpty(value))
                return new ValidationResult(false, _currentDictionary["GetText"] as string);

            if (!UtilityMethods.IsValidEmailAddressString(value))
                return new ValidationResult(false, _currentDictionary["EmailAddressError"] as string);

            return new ValidationResult(true, null);
        }
    }
}
