using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// This is an example of extended method.
    /// You can use String.ToOnOff() to get  an OnOff value from string.
    /// Ex: string  onoffText = "ON";
    /// OnOffSelector = onoffText.ToOnOff();
    /// </summary>
    public static class OnOffEx
    {
        /// <summary>
        /// This method takes  a string(ON/OFF) and gives  you OnOffSelector view.
        /// the string is case insensitive.
        /// 
        /// Ex: string  onoffText = "ON";
        /// OnOffSelector = onoffText.ToOnOff();
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static OnOffSelector ToOnOff(this string s)
        {
            // Comparison is case-insensitive; any text other than "ON", including "1" or "TRUE",
            // gives Off. A null string throws.
            var val = s.ToUpper();
            if (val.Equals("ON"))
            {
                return OnOffSelector.On;
            }
            else
            {
                return OnOffSelector.Off;
            }
        }

        /// <summary>
        /// This method returns "true" if the value is an enum OnOffSelector.On
        /// and "false" if it is otherwise.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsOn(this OnOffSelector value)
        {
            return value == OnOffSelector.On;
        }
    }
}
