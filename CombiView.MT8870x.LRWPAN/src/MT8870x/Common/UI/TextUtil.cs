/*
 * Character checks for numeric text entry. A true result from IsNotDigit means the character
 * should not be accepted.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class TextUtil
    {
        /// <summary>
        /// 数値として入力できるかどうかを返します。
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsDigit(char c)
        {
            if (Char.IsDigit((Char)c))
            {
                return true;
            }

            // Besides digits, a dot, a minus sign and backspace count as numeric input, so
            // backspace is never refused by either IsNotDigit.
            return c.Equals('.') || c.Equals('\b') || c.Equals('-');
        }

        /// <summary>
        /// 数値として入力できないかどうかを返します。
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsNotDigit(char c)
        {
            return !IsDigit(c);
        }


        public static bool IsNotDigit(Object textBox, Char c, bool isDotCheck = false)
        {
            string text = ((TextBox)textBox).Text;

            // With isDotCheck, a second dot or a second minus is refused; for example, typing '.'
            // into "1.5" returns true. Without isDotCheck, any dot is refused, so only whole
            // numbers pass.
            if (isDotCheck && c.Equals('.') && text.Contains("."))
            {
                return true;
            }

            if (isDotCheck && c.Equals('-') && text.Contains("-"))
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
