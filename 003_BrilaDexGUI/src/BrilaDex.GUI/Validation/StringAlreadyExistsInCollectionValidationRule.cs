/*
 * Checks that a typed string does not case-insensitively match an entry in the wrapper's list, and
 * returns the localized DUPLICATE_NAME message on a clash. When OriginalItemContainsInCollection
 * is set, the field is editing an existing entry that is itself in the list, so matching that
 * entry once is allowed. Wrapper and its Collection must be set before the rule runs.
 */
using BrilaDex.GUI.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Validation
{
    public class StringAlreadyExistsInCollectionValidationRule : ValidationRule
    {
        /// <summary>
        /// Resolved from SimpleIoc when the rule is constructed, so LocalizationManager must be
        /// registered before XAML creates this rule.
        /// </summary>
        private readonly LocalizationManager LocMngr = SimpleIoc.Default.GetInstance<LocalizationManager>();
        private bool _originalItemContainsInCollection;
        private BindingCollectionWrapper _wrapper;

        public bool OriginalItemContainsInCollection
        {
            get
            {
                return _originalItemContainsInCollection;
            }
            set
            {
                _originalItemContainsInCollection = value;
            }
        }

        public BindingCollectionWrapper Wrapper
        {
            get
            {
                return _wrapper;
            }
            set
            {
                _wrapper = value;
            }
        }

        public StringAlreadyExistsInCollectionValidationRule()
        {
            // Runs on the unconverted input, so the value passed to Validate is the text as typed.
            ValidationStep = ValidationStep.RawProposedValue;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (Wrapper == null)
            {
                throw new ArgumentNullException(string.Format(nameof(ValidationResult), nameof(Wrapper)));
            }

            if (Wrapper.Collection == null)
            {
                throw new ArgumentNullException(string.Format(nameof(ValidationResult), nameof(Wrapper.Collection)));
            }

            // An empty list passes at once, before the value's type is checked.
            if (Wrapper.Collection.IsEmpty())
            {
                return new ValidationResult(true, null);
            }

            var str = value as string;

            if (str == null)
            {
                throw new InvalidOperationException(string.Format("Value must be string!", nameof(ValidationResult)));
            }

            // A new item: any case-insensitive match with an existing entry is a duplicate.
            if (!OriginalItemContainsInCollection)
            {
                return Wrapper.Collection.Any(s => s.Equals(str, StringComparison.InvariantCultureIgnoreCase)) ? new ValidationResult(false, LocMngr.CurrentDictionary["DUPLICATE_NAME"] as string) : new ValidationResult(true, null);
            }

            // Renaming the original item, even just changing its case: the original already counts
            // once, so only a second match fails. With list {"Alpha","beta"}, original "Alpha" and
            // input "ALPHA", the count is 1 and the input is valid.
            if (Wrapper.OriginalItem != null && str.Equals(Wrapper.OriginalItem, StringComparison.OrdinalIgnoreCase))
            {
                return Wrapper.Collection.Count(s => s.Equals(str, StringComparison.InvariantCultureIgnoreCase)) > 1 ? new ValidationResult(false, LocMngr.CurrentDictionary["DUPLICATE_NAME"] as string) : new ValidationResult(true, null);
            }

            // The input differs from the original, so any match is some other entry and is a
            // duplicate.
            return Wrapper.Collection.Any(s => s.Equals(str, StringComparison.InvariantCultureIgnoreCase)) ? new ValidationResult(false, LocMngr.CurrentDictionary["DUPLICATE_NAME"] as string) : new ValidationResult(true, null);
        }
    }
}
