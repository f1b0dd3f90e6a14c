/*
 * Accepts text only when every character is ASCII; otherwise it returns the localized
 * "InvalidContent" entry from the dictionary fetched from SimpleIoc.Default at construction.
 */
namespace BrilaDex.GUI.Validation
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Core;
    using System.Globalization;
    using System.Text;
    using System.Windows.Controls;

    public class GCodeValidationRule : ValidationRule
    {
        #region Private Fields
        private System.Windows.ResourceDictionary dictionary;
        #endregion Private Fields

        #region Public Constructors
        public GCodeValidationRule()
        {
            this.dictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }
        #endregion Public Constructors

        #region Public Methods
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var text = (string)value;
            if (IsGCodeLine(text))
                return new ValidationResult(true, null);
            else              
                return new ValidationResult(false, this.dictionary["InvalidContent"]);
           
        }
        bool IsGCodeLine(string text)
        {
           
            // Equal counts mean every char lies in U+0000–U+007F: "G1 X10" gives 6 bytes for 6
            // chars and passes, "é" gives 2 bytes for 1 char and fails, and an empty string
            // passes.
            return  Encoding.UTF8.GetByteCount(text)==text.Length;
        }
        #endregion Public Methods
    }

}
