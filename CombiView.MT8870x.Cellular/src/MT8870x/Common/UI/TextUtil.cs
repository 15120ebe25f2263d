/*
 * Key-press filters for numeric text entry. IsDigit accepts digits, '.', '-' and backspace, and
 * the text-box overload adds rules based on what the box already holds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class TextUtil
    {
        /// <summary>
        /// Check input text data value.
        /// </summary>
        public static bool IsDigit(char c)
        {
            if (Char.IsDigit(c))
            {
                return true;
            }
            // Convert.ToChar(8) is the ASCII backspace control character, so backspace also counts
            // as allowed.
            if (c.Equals('.') ||
                c.Equals(Convert.ToChar(8)) ||
                c.Equals('-'))
            {
                return true;
            }

            return false;
        }

        public static bool IsNotDigit(char c)
        {
            return !IsDigit(c);
        }
        
        /// <summary>
        /// Check text for input. Only the digit character is accepted.
        /// </summary>
        public static bool IsNotDigit(object textBox, char c, bool isDotCheck = false)
        {
        	string tb = ((System.Windows.Forms.TextBox)textBox).Text;
            // A true result means reject. With isDotCheck, a second '.' or '-' is refused, for
            // example typing '.' into "1.5". Without it, '.' is always refused while '-' still
            // passes. A textBox that is not a WinForms TextBox makes the cast above throw.
            if (isDotCheck && c.Equals('.') && tb.Contains("."))
            {
                return true;
            }
            
            if (isDotCheck && c.Equals('-') && tb.Contains("-"))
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
