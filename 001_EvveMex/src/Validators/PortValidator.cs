/*
 * WPF validation rule for a port text field. It accepts only whole numbers from 1 to 65535 and
 * gives a separate message for empty, non-numeric and out-of-range input.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace EvveMex.Validators
{
    class PortValidator : ValidationRule
    {
        private int min = 1;
        private int max = UInt16.MaxValue;

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            
            int result = -1;
            try
            {
                // A non-string value makes this cast throw, and the catch below reports that as
                // non-numeric.
                string strValue = (string)value;
                if (String.IsNullOrEmpty(strValue))
                {
                    return new ValidationResult(false, "A value for the Port is required");
                }
                //parse int will throw for whitespace
                result = Int32.Parse((string)value);
            }
            catch (Exception )
            {
                return new ValidationResult(false, "Port value must be numeric");
            }

            // Example: "0" and "70000" both parse but fail here. Parsing as Int32 lets values
            // above 65535 reach this range check instead of failing as non-numeric.
            if (result < min || result > max)
            {
                return new ValidationResult(false, String.Format("Port value must be between {0} and {1}", min, max));
            }

            return new ValidationResult(true, null);
        }
    }

}
