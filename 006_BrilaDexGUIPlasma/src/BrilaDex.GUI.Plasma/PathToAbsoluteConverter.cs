/*
 * Validates proposed text by first applying the base parsed-text rule and then rejecting strings
 * longer than 100 characters. The error message uses a resource dictionary taken once, in the
 * constructor, from the PlasmaServer resolved through SimpleIoc.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using EventResources = BrilaDex.GUI.Plasma.Resources;

namespace BrilaDex.GUI.Plasma
{
    internal class TextLengthValidationRule : BrilaDex.GUI.Validation.ParsedTextValidationRule
    {
        private Object serverResources;

        public TextLengthValidationRule()
            : base()
        {
            var plasmaServer = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<BrilaDex.GUI.Plasma.Server.PlasmaServer>();

            serverResources = plasmaServer.GetResources();

            // RawProposedValue runs the check on the unconverted input before any binding
            // conversion, so over-long text is rejected early.
            ValidationStep = ValidationStep.RawProposedValue;
        }

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            ValidationResult baseResult = base.Validate(value, cultureInfo);
            if (!baseResult.IsValid)
                return baseResult;

            // The bound is inclusive: 100 characters pass and 101 fail.
            if (value.ToString().Length <= 100)
            {
                return new ValidationResult(true, null);
            }
            else
            {
                // If "ArcId" is missing or not a string, the cast yields null, and string
                // concatenation treats it as empty.
                return new ValidationResult(false,
                    (((ResourceDictionary)serverResources)["ArcId"] as String) +
                    EventResources.textValidationRuleLessThan100 +
                    100);
            }
        }
    }
}
