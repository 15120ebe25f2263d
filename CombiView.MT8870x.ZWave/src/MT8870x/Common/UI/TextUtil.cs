/*
 * Character filters that decide whether typed characters are accepted as numeric text.
 */
using System;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class TextUtil
    {
        /// <summary>
        /// Char.IsDigit accepts any Unicode decimal digit. Any other character outside the three
        /// listed below, such as a letter or a space, counts as a non-digit.
        /// </summary>
        public static bool IsDigit(char c)
        {
            if (Char.IsDigit(c))
            {
                return true;
            }
            // '.' = decimal, '-' = minus, BackSpace = 0x08
            return c.Equals('.') || c.Equals((char)0x08) || c.Equals('-');
        }

        public static bool IsNotDigit(char c)
        {
            return !IsDigit(c);
        }

        /// <summary>
        /// Returns true when the character should be rejected. With isDotCheck, a second '.' or a
        /// second '-' is rejected, for example '.' typed into '1.5'. Without it, every '.' is
        /// rejected while '-' is still allowed. textBox must be a Windows Forms TextBox, or the
        /// cast throws.
        /// </summary>
        public static bool IsNotDigit(object textBox, char c, bool isDotCheck = false)
        {
            string sendString = ((TextBox)textBox).Text;
            if (isDotCheck && c.Equals('.') && sendString.Contains("."))
            {
                return true;
            }
            if (isDotCheck && c.Equals('-') && sendString.Contains("-"))
            {
                return true;
            }
            if (!isDotCheck && c.Equals('.'))
            {
                return true;
            }

            return !IsDigit(c);
        }
    }
}
