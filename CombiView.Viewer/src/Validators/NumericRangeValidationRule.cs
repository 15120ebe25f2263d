/*
 * Checks that text entered in a bound control parses as a number and lies within an inclusive
 * range. The constructor fixes the two bounds and the type the number is converted to before
 * comparing. Validate parses the text as a decimal, converts it to that type and compares it with
 * both bounds. Cast, format and overflow errors come back as a failed ValidationResult instead of
 * an exception.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Validators
{
    internal class NumericRangeValidationRule : ValidationRule
    {
        /// <summary>
        /// minimum and maximum should be boxed values of the operand type, because
        /// IComparable.CompareTo on a number rejects an argument of another numeric type.
        /// </summary>
        public NumericRangeValidationRule(object minimum, object maximum, Type operandType)
        {
            this.minimum = minimum;
            this.maximum = maximum;

            if (operandType != null)
            {
                this.operandType = operandType;
            }
            else
            {
                this.operandType = typeof(Double);
            }
        }

        /// <summary>
        /// Stored as object so that any IComparable numeric type can serve as a bound.
        /// </summary>
        private object minimum;
        private object maximum;
        private Type operandType;

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            IComparable comparable = null;

            // convert TextBox value to value type
            try
            {
                // An empty string leaves comparable null, so it fails below with the range
                // message.
                if (((string)value).Length > 0)
                {
                    decimal s = decimal.Parse((String)value);
                    // Converting to an integer type rounds to the nearest even value, so 2.5
                    // becomes 2 and 3.5 becomes 4. A value too large for the type, such as 300 for
                    // Byte, throws OverflowException.
                    comparable = Convert.ChangeType(s, operandType) as IComparable;
                }
            }
            catch (InvalidCastException e)
            {
                return new ValidationResult(false, "Invalid Cast: " + e.Message);
            }
            catch (FormatException e)
            {
                return new ValidationResult(false, "Format wrong: " + e.Message);
            }
            catch (OverflowException e)
            {
                return new ValidationResult(false, "Overflow: " + e.Message);
            }

            // test validation boundaries
            if (comparable != null)
            {
                // Both bounds are inclusive: with bounds 0 and 10, "10" passes and "10.5" fails.
                if (comparable.CompareTo(minimum) < 0 ||
                   comparable.CompareTo(maximum) > 0)
                {
                    return new ValidationResult(false,
                        GetOutOfRangeErrorMessage());
                }
                else
                {
                    return new ValidationResult(true, null);
                }
            }
            else
            {
                return new ValidationResult(false,
                    GetOutOfRangeErrorMessage());
            }
        }

        private string GetOutOfRangeErrorMessage()
        {
            return string.Format("Please enter an value between {0} and {1}.",
                minimum, maximum);
        }

    }
}
