/*
 * Checks the text typed into a WPF binding as a double. Empty input is accepted only by the two
 * OrEmpty ranges, and text that does not parse is rejected. A parsed value then goes through a
 * sign check chosen by ComparisonRange and a Min/Max bound check. Error messages come from a
 * localized dictionary that is fetched once through the IoC container when the rule is built.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Validation
{
    public class MinMaxDoubleValidationRule : ValidationRule
    {
        /// <summary>
        /// Selects the sign check; each OrEmpty member differs from its plain counterpart only in
        /// accepting empty input.
        /// </summary>
        public enum ComparisonRanges
        {
            NotDefined = 0,
            NonZero = 1,
            MustBePositive = 2,
            MustBeNegative = 3,
            MustBePositiveOrEmpty = 4,
            MustBeNegativeOrEmpty = 5
        }

        private readonly ResourceDictionary _resourceDictionary;

        private double _min;
        private double _max;
        private ComparisonRanges _comparisonRange;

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

        public ComparisonRanges ComparisonRange
        {
            get { return _comparisonRange; }
            set { _comparisonRange = value; }
        }


        /// <summary>
        /// Min and Max start at the extremes of double, so unless markup sets them the bounds
        /// reject no parsed number. LocalizationManager must be registered with SimpleIoc before
        /// construction, because its dictionary is read here and kept for the rule's lifetime.
        /// </summary>
        public MinMaxDoubleValidationRule()
        {
            // default
            _min = double.MinValue;
            _resourceDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            Max = double.MaxValue;
            // RawProposedValue runs the rule on the typed text before the binding converts it,
            // which is why Validate reads a string.
            ValidationStep = ValidationStep.RawProposedValue;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                if ((ComparisonRange == ComparisonRanges.MustBePositiveOrEmpty) ||
                    (ComparisonRange == ComparisonRanges.MustBeNegativeOrEmpty))
                    return new ValidationResult(true, null);
                return new ValidationResult(false, _resourceDictionary["Validation.InputMustNotBeEmpty"]);
            }
            // NaN is the fallback, so a NaN result counts as unparsable text and ends at the
            // invalid-double message below.
            var doubleInput = HelperMethods.GetDouble(text, double.NaN);
            if (!double.IsNaN(doubleInput))
            {
                switch (ComparisonRange)
                {
                    case ComparisonRanges.NotDefined:
                        break;
                    // NonZero returns at once and skips Min/Max; any magnitude below
                    // SharedConstants.DoubleValueDifference counts as zero.
                    case ComparisonRanges.NonZero:
                        if (Math.Abs(doubleInput) < SharedConstants.DoubleValueDifference)
                            return
                                new ValidationResult(false,
                                    _resourceDictionary["Validation.InputMustBeNonZero"] as string);
                        return new ValidationResult(true, null);
                    case ComparisonRanges.MustBePositive:
                    case ComparisonRanges.MustBePositiveOrEmpty:
                        if (doubleInput <= 0)
                            return
                                new ValidationResult(false,
                                    _resourceDictionary["Validation.InputMustBeBiggerThanZero"] as string);
                        break;
                    case ComparisonRanges.MustBeNegative:
                    case ComparisonRanges.MustBeNegativeOrEmpty:
                        if (doubleInput >= 0)
                            return
                                new ValidationResult(false,
                                    _resourceDictionary["Validation.InputMustBeSmallerThanZero"] as string);
                        break;
                    // Values outside the declared members are accepted without the bound checks.
                    default:
                        return new ValidationResult(true, null);
                }  // end switch

                // Example: with MustBePositive, Min 1 and Max 10, "0" fails the sign check and
                // "0.5" fails here with the message plus " 1". "12" fails the Max check with "
                // 10".
                if (doubleInput < Min)
                    return
                        new ValidationResult(false,
                            _resourceDictionary["Validation.InputMustBeBiggerThan"] as string + " " + Min);
                if (doubleInput > Max)
                    return
                        new ValidationResult(false,
                            _resourceDictionary["Validation.InputMustBeSmallerThan"] as string + " " + Max);
                // if we get here, we are okay
                return new ValidationResult(true, null);
            }
            return new ValidationResult(false, _resourceDictionary["Validation.InputMustBeValidDouble"] as string);
        }
    }
}
