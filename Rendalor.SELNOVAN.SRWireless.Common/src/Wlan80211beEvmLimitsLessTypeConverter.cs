/*
 * Converts a comma-separated Wlan80211beEvmLimitsLess response. It expects 14 values but also
 * accepts 12; in that case the constants mcs12evmUlim and mcs13evmUlim are appended as the last
 * two values before validation and parsing.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is the type converter for the evm limits structure for a 802.11be measurements
    /// </summary>
    internal class Wlan80211beEvmLimitsLessTypeConverter : CSVDoubleResponseParser<Wlan80211beEvmLimitsLess>
    {
        const int ResponseParts = 14;
        const int ResponseMinParts = ResponseParts - 2;
        const string mcs12evmUlim = "-38";
        const string mcs13evmUlim = "-38";

        public Wlan80211beEvmLimitsLessTypeConverter() : base(ResponseParts) { }
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string s = value as string;
            if (s == null)
            {
                return false;
            }

            // Rev B update will include MCS 12 limit.
            string[] parts = s.Split(new char[] { ',' });
            // Padding happens only at exactly 12 parts, which become 14 after the two constants
            // are appended. A 13-part response reaches the base check unchanged.
            if (parts.Length == ResponseMinParts)
            {
                Array.Resize(ref parts, parts.Length + 2);
                parts[ResponseMinParts] = mcs12evmUlim;
                parts[13] = mcs13evmUlim;
                s = s + "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            // The padded string is validated, so the base check sees 14 parts for a 12-value
            // response.
            return base.IsValid(context, s);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            string[] parts = s.Split(new char[] { ',' });

            // Rev B update will include MCS 12 limit.
            if (parts.Length == ResponseMinParts)
            {
                // This padding must match the one in IsValid so that both see the same string.
                s = s + "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            ResponseToParse(s);
            // parts was split before padding, so the count passed here is the response's original
            // count, 12 or 14, not the padded one.
            return Utils.CreateInstance<Wlan80211beEvmLimitsLess>(ParseAll(), parts.Length);
        }
    }
}
