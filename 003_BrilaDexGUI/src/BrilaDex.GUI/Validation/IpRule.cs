/*
 * Checks raw text against a regular expression that is read from the localization dictionary under
 * "IpPattern", and reports the localized "NotIP" message when the text does not match.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;

namespace BrilaDex.GUI.Validation
{
    class IpRule : ValidationRule
    {
        private ResourceDictionary _currentDictionary;
        private string _pattern;

        public IpRule()
        {
            _currentDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            ValidationStep = ValidationStep.RawProposedValue;
            // The pattern is read once, when the rule is constructed, and reused for every
            // validation.
            _pattern = _currentDictionary["IpPattern"] as string;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Unlike the email rule, this uses a direct cast, so the raw proposed value is
            // expected to be a string.
            var text = (string)value;

            if (IsValidIp(text))
                return new ValidationResult(true, null);
            else
                return new ValidationResult(false, _currentDictionary["NotIP"]);
        }

        private bool IsValidIp(string text)
        {
            // IsMatch succeeds if the pattern matches anywhere in the text, so whether extra
            // characters are accepted depends on the pattern being anchored.
            if (Regex.IsMatch(text, _pattern))
                return true;
            return false;
        }
    }
}
