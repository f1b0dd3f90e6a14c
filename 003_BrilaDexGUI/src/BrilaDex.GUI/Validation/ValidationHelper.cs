/*
 * Validates integer input in two stages. The inherited integer rule runs first, and if it fails
 * its result is returned unchanged. The parsed value then goes through a sign check picked by
 * ComparisonRange and a Min/Max bound check. Messages come from the application's resources, which
 * are fetched on the first call and reused afterwards.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Helpers;

namespace BrilaDex.GUI.Validation
{
    internal class MinMaxIntValidationRule : IntegerValidationRule
    {
        /// <summary>
        /// Stored as object and cast to ResourceDictionary at each lookup; it stays null until
        /// Validate first runs.
        /// </summary>
        private object _resourceDictionary;

        /// <summary>
        /// Neither bound is initialised, so both start at 0; with NotDefined and no bounds set,
        /// only 0 passes.
        /// </summary>
        private int _min;
        private int _max;

        public int Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public int Max
        {
            get { return _max; }
            set { _max = value; }
        }

        private ComparisonRanges _comparisonRange;

        public ComparisonRanges ComparisonRange
        {
            get { return _comparisonRange; }
            set { _comparisonRange = value; }
        }

        public enum ComparisonRanges
        {
            NotDefined = 0,
            NonZero = 1,
            MustBePositive = 2,
            MustBeNegative = 3
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var baseResult = base.Validate(value, cultureInfo);
            if (!baseResult.IsValid)
            {
                return baseResult;
            }

            var intInput = UtilityMethods.GetInt32(value as string, int.MinValue);
            // Read lazily, so Application.Current must exist when the first validation runs, not
            // when the rule is constructed.
            _resourceDictionary = _resourceDictionary ?? Application.Current.Resources;
            switch (ComparisonRange)
            {
                case ComparisonRanges.NotDefined:
                    break;
                // NonZero returns here without reaching the Min/Max checks.
                case ComparisonRanges.NonZero:
                    if (intInput == 0)
                        return new ValidationResult(false,
                            (_resourceDictionary as ResourceDictionary)["Validation.InputMustBeNonZero"] as string);
                    return new ValidationResult(true, (object) null);
                case ComparisonRanges.MustBePositive:
                    if (intInput <= 0)
                    {
                        return new ValidationResult(false,
                            (_resourceDictionary as ResourceDictionary)["Validation.InputMustBeBiggerThanZero"] as string);
                    }
                    break;
                case ComparisonRanges.MustBeNegative:
                    if (intInput >= 0)
                    {
                        return new ValidationResult(false,
                            (_resourceDictionary as ResourceDictionary)["Validation.InputMustBeSmallerThanZero"] as string);
                    }
                    break;
                // Values outside the declared members are accepted without the bound checks.
                default:
                    return new ValidationResult(true, (object) null);
            }

            // Example: with MustBePositive, Min 1 and Max 100, "-3" fails the sign check. "150"
            // passes it but fails the Max check with the message followed by " 100".
            if (intInput < Min)
            {
                return
                    new ValidationResult(false,
                        (_resourceDictionary as ResourceDictionary)["Validation.InputMustBeBiggerThan"] as string + " " + Min);
            }
            if (intInput > Max)
            {
                return
                    new ValidationResult(false,
                        (_resourceDictionary as ResourceDictionary)["Validation.InputMustBeSmallerThan"] as string + " " + Max);
            }
            return new ValidationResult(true, (object) null);
        }
    }
}
