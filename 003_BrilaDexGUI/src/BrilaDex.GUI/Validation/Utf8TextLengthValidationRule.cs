/*
 * Limits a text field by the number of bytes its UTF-8 encoding takes, not by its character count,
 * and fails with localized TOO_FEW_CHARACTERS or TOO_MANY_CHARACTERS messages. Both bounds are
 * inclusive, and a null value counts as zero bytes.
 */
using BrilaDex.GUI.Core;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Validation
{
    public class Utf8TextLengthValidationRule : ValidationRule
    {
        protected readonly ResourceDictionary CurDict;
        /// <summary>
        /// The last measured byte count, kept for subclasses; it is set to 0 for null input.
        /// </summary>
        protected int BytesCount;

        public Utf8TextLengthValidationRule()
        {
            ValidationStep = ValidationStep.RawProposedValue;

            // With no maximum set, there is no upper bound; MinBytesCount defaults to 0, so there
            // is no lower bound either.
            MaxBytesCount = int.MaxValue;

            CurDict = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }

        public int MinBytesCount { get; set; }

        public int MaxBytesCount { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var str = value as string;

            if (str == null)
            {
                BytesCount = 0;

                // Null is treated as empty text, so it fails only when a minimum above zero is
                // set.
                return MinBytesCount > 0 ? new ValidationResult(false, CurDict["TOO_FEW_CHARACTERS"] as string) : new ValidationResult(true, null);
            }

            // Non-ASCII characters take more than one byte: "é" is 2 bytes, so with MaxBytesCount
            // set to 1 it fails.
            var byteCount = Encoding.UTF8.GetByteCount(str);

            BytesCount = byteCount;

            if (byteCount < MinBytesCount)
            {
                return new ValidationResult(false, CurDict["TOO_FEW_CHARACTERS"] as string);
            }

            return (byteCount <= MaxBytesCount) ? new ValidationResult(true, null) : new ValidationResult(false, CurDict["TOO_MANY_CHARACTERS"] as string);
        }
    }
}
