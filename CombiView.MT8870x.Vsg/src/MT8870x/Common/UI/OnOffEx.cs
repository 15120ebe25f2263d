/*
 * Converts between instrument reply text and OnOffSelector: only "ON", in any letter case, gives
 * On, and any other text, including empty, gives Off.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class OnOffEx
    {
        public static OnOffSelector ToOnOff(this string s)
        {
            var old = s.ToUpper();
            if (old.Equals("ON"))
                return OnOffSelector.On;
            return OnOffSelector.Off;
        }

        public static bool IsOn(this OnOffSelector value)
        {
            return OnOffSelector.On == value;
        }
    }
}
