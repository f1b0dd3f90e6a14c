/*
 * Validates a numeric entry against the step-frequency limits held in a StepsFrequencyWrapper.
 * Once the base double rule accepts the text, the value is checked in order against a minimum
 * velocity, a ceiling derived from the wrapper's Velocity, a minimum frequency, and a ceiling
 * derived from StepsPerUnit. The first check that fails returns a localized message. A NaN wrapper
 * limit disables its own check, and a NaN MaxStepsFrequency disables every check.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Validation
{
    internal class StepsFrequencyValidationRule : DoubleValidationRule
    {
        /// <summary>
        /// Resolved once for each rule instance, so a LocalizationManager must be registered in
        /// SimpleIoc before the rule is constructed.
        /// </summary>
        ResourceDictionary LocalizationDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

        public StepsFrequencyWrapper Wrapper { get; set; }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            double doubleValue = 0;
            ValidationResult result = base.Validate(value, cultureInfo);
            if (!result.IsValid)
            {
                return result;
            }

            doubleValue = HelperMethods.GetDouble((string)value, double.NaN);
            // Without a ceiling the rule accepts the value at once, which also skips the minimum
            // checks below.
            if (double.IsNaN(Wrapper.MaxStepsFrequency))
            {
                return new ValidationResult(true, null);
            }

            if (!double.IsNaN(Wrapper.MinVelocity) && doubleValue < Wrapper.MinVelocity)
            {
                return new ValidationResult(false,
                    string.Format(
                        LocalizationDictionary[
                            "DoubleValidationRuleWrapper_IncorectVelocityValue"] as
                            string, Wrapper.MinVelocity));
            }

            // Example: with Velocity 120 and MaxStepsFrequency 2, any value above 1000 fails, and
            // sf = 2 / 120 * 60000 = 1000 is shown rounded to a whole number.
            if (!double.IsNaN(Wrapper.Velocity) && Wrapper.Velocity / 60000 * doubleValue > Wrapper.MaxStepsFrequency)
            {
                var sf = Wrapper.MaxStepsFrequency / Wrapper.Velocity * 60000;
                return new ValidationResult(false,
                    string.Format(
                        LocalizationDictionary["DoubleValidationRuleWrapper_IncorectMaxFreqValueForVelocity"] as
                            string, sf.ToString("0")));
            }

            if (!double.IsNaN(Wrapper.MinStepsFrequency) && doubleValue < Wrapper.MinStepsFrequency)
            {
                return new ValidationResult(false,
                    LocalizationDictionary["DoubleValidationRuleWrapper_MaxFreqValue"] as string);
            }

            // Example: with StepsPerUnit 200 and MaxStepsFrequency 5, values above 1500 fail,
            // since 1500 / 60000 * 200 = 5.
            if (!double.IsNaN(Wrapper.StepsPerUnit) && doubleValue / 60000 * Wrapper.StepsPerUnit > Wrapper.MaxStepsFrequency)
            {
                var v = Wrapper.MaxStepsFrequency / Wrapper.StepsPerUnit * 60000;
                return new ValidationResult(false,
                    string.Format(
                        LocalizationDictionary["DoubleValidationRuleWrapper_IncorectMaxFreqValueForVelocity"] as
                            string, v.ToString("0")));
            }

            return new ValidationResult(true, null);
        }
    }
}
