/*
 * Accepts a non-empty string only if GetInt32 yields something other than int.MinValue, and
 * otherwise rejects it with the localized "InvalidContent" message. The dictionary is read once
 * from the SimpleIoc LocalizationManager at construction.
 */
namespace BrilaDex.GUI.Validation
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Core;
    using BrilaDex.GUI.Helpers;
    using BrilaDex.GUI.Shared.Helpers;
    using System.Windows.Controls;

    internal class IntegerValidationRule : ValidationRule
    {
        #region Private Fields
        /// <summary>
        /// Held as object, so every lookup casts it back to ResourceDictionary.
        /// </summary>
        private object dictionary;
        #endregion Private Fields

        #region Public Constructors
        public IntegerValidationRule()
        {
            this.dictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }
        #endregion Public Constructors

        #region Public Methods
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo ci)
        {
            double number = 0;
            string text;

            if ((text = (string)value).Length > 0)
            {
                number = text.GetInt32(int.MinValue);
            }
            else
            {
                return new ValidationResult(false, ((System.Windows.ResourceDictionary)this.dictionary)["InvalidContent"]);
            }

            // int.MinValue is both the fallback passed to GetInt32 and the rejection mark, so any
            // result equal to it is treated as invalid, however it arose.
            if (number.Equals(int.MinValue))
            {
                return new ValidationResult(false, ((System.Windows.ResourceDictionary)this.dictionary)["InvalidContent"]);
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }
        #endregion Public Methods
    }
}
