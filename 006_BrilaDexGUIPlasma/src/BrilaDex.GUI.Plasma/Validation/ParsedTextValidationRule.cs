using System.Globalization;
using System.Windows.Controls;

namespace BrilaDex.GUI.Validation
{
    /// <summary>
    /// Base of the rules that check the text a box holds (the plasma TextLengthValidationRule): a value that is no
    /// text is refused, any text passes on to the rule's own check.
    /// </summary>
    internal abstract class ParsedTextValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return value is string
                ? ValidationResult.ValidResult
                : new ValidationResult(false, null);
        }
    }
}
