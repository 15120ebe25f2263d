/*
 * Three converters, for the full, Less and Larger forms of the 802.11ax EVM limits, follow one
 * scheme. A fourteen-part response is used as is, while a twelve-part response is padded with two
 * default limits before the CSV double parser base validates and parses it. IsValid and
 * ConvertFrom each pad independently, so the two must keep the same rule. ConvertFrom hands the
 * padded string to ResponseToParse and passes the values from ParseAll to Utils.CreateInstance.
 */
using System.ComponentModel;
using System.Globalization;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing a string into a Wlan80211axEvmLimits object.
    /// Responses that lack the MCS 12 and MCS 13 limits get default limits appended.
    /// </summary>
    internal class Wlan80211axEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211axEvmLimits>
    {
        /// <summary>
        /// This is the length after padding, and the base parser receives it as its expected part
        /// count.
        /// </summary>
        private const int ResponseParts = 14;
        /// <summary>
        /// Only exactly twelve parts trigger padding, and any other count reaches the base
        /// unchanged.
        /// </summary>
        private const int ResponseMinParts = 12;
        /// <summary>
        /// These defaults are appended as text, after a comma, so they are parsed like instrument
        /// values.
        /// </summary>
        private const string mcs12evmUlim = "-38";
        private const string mcs13evmUlim = "-38";

        public Wlan80211axEvmLimitsTypeConverter()
            : base(ResponseParts)
        { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
            {
                return false;
            }
            var parts = response.Split(',');
            // Padding only changes the string given to base.IsValid, so a twelve-part response is
            // judged as if it had fourteen parts.
            if (parts.Length == ResponseMinParts)
            {
                response += "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            return base.IsValid(context, response);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var response = value as string;
            var parts = response.Split(',');
            if (parts.Length == ResponseMinParts)
            {
                response += "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            // The padded string is handed to the base before ParseAll is called, so these two
            // calls must stay in this order.
            ResponseToParse(response);
            // parts.Length counts the parts before padding, so CreateInstance receives 12 for a
            // short response and 14 for a full one.
            return Utils.CreateInstance<Wlan80211axEvmLimits>(ParseAll(), parts.Length);
        }
    }

    /// <summary>
    /// TypeConverter for parsing a string into a Wlan80211axEvmLimitsLess object.
    /// Responses that lack the MCS 12 and MCS 13 limits get default limits appended.
    /// </summary>
    internal class Wlan80211axEvmLimitsLessTypeConverter : CSVDoubleResponseParser<Wlan80211axEvmLimitsLess>
    {
        /// <summary>
        /// These constants match the full converter and must stay in step with it.
        /// </summary>
        private const int ResponseParts = 14;
        private const int ResponseMinParts = 12;
        private const string mcs12evmUlim = "-38";
        private const string mcs13evmUlim = "-38";

        public Wlan80211axEvmLimitsLessTypeConverter()
            : base(ResponseParts)
        { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
            {
                return false;
            }
            var parts = response.Split(',');
            // The padding is the same as in the full converter: twelve parts become fourteen with
            // both defaults.
            if (parts.Length == ResponseMinParts)
            {
                response += "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            return base.IsValid(context, response);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var response = value as string;
            var parts = response.Split(',');
            if (parts.Length == ResponseMinParts)
            {
                response += "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            ResponseToParse(response);
            // The second argument is again the unpadded part count.
            return Utils.CreateInstance<Wlan80211axEvmLimitsLess>(ParseAll(), parts.Length);
        }
    }

    /// <summary>
    /// TypeConverter for parsing a string into a Wlan80211axEvmLimitsLarger object.
    /// Responses that lack the MCS 12 and MCS 13 limits get default limits appended.
    /// </summary>
    internal class Wlan80211axEvmLimitsLargerTypeConverter : CSVDoubleResponseParser<Wlan80211axEvmLimitsLarger>
    {
        /// <summary>
        /// These constants match the other two converters and must stay in step with them.
        /// </summary>
        private const int ResponseParts = 14;
        private const int ResponseMinParts = 12;
        private const string mcs12evmUlim = "-38";
        private const string mcs13evmUlim = "-38";

        public Wlan80211axEvmLimitsLargerTypeConverter()
            : base(ResponseParts)
        { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
            {
                return false;
            }
            var parts = response.Split(',');
            // The padding is the same as in the full converter: twelve parts become fourteen with
            // both defaults.
            if (parts.Length == ResponseMinParts)
            {
                response += "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            return base.IsValid(context, response);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var response = value as string;
            var parts = response.Split(',');
            if (parts.Length == ResponseMinParts)
            {
                response += "," + mcs12evmUlim + "," + mcs13evmUlim;
            }
            ResponseToParse(response);
            // The second argument is again the unpadded part count, 12 or 14.
            return Utils.CreateInstance<Wlan80211axEvmLimitsLarger>(ParseAll(), parts.Length);
        }
    }
}
