/*
 * Accepts text that IPAddress.TryParse can read as an IPv4 or IPv6 address, and otherwise returns
 * the localized "InvalidContent" message from the dictionary fetched via SimpleIoc at
 * construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Net;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.Validation
{
    public class IpAddressValidationRule : ValidationRule
    {
        #region Private Fields

        private ResourceDictionary dictionary;

        #endregion Private Fields

        #region Public Constructors

        public IpAddressValidationRule()
        {
            this.dictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
        }

        #endregion Public Constructors

        #region Public Methods

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string address = (string)value;

            if (IsValidIP(address))
                return new ValidationResult(true, null);
            else              
                return new ValidationResult(false, this.dictionary["InvalidContent"]);
           
        }

        #endregion Public Methods

        #region Private Methods

        private bool IsValidIP(string address)
        {
            IPAddress ip = IPAddress.Loopback;
            return IPAddress.TryParse(address, out ip);
        }

        #endregion Private Methods
    }
}
