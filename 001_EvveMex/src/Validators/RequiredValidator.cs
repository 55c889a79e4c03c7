using System;
using System.Globalization;
using System.Windows.Controls;

namespace EvveMex.Validators
{
    class RequiredValidator : ValidationRule
    {
        private string _errorMessage = "Data Required";
        
        public string ErrorMessage
        {
            set
            {
                _errorMessage = value;
            }
        }

        /// <summary>
        /// Whitespace-only input counts as missing because the value is trimmed first.
        /// </summary>
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // Trim the value to covert tabs and spaces to empty string
            string strValue = ((String)value).Trim();

            // if string is null or empty, it is an ERROR
            if (String.IsNullOrEmpty(strValue))
            {
                // Uses the message set in XAML, or "Data Required" when none was set.
                return new ValidationResult(false, _errorMessage);
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }
    }
}
