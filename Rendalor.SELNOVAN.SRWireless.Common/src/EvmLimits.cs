using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax transmitter EVM limits defined for MCS 0 to MCS 13
    /// </summary>
    /// <seealso cref="Wlan80211axEvmLimitsTypeConverter"/>
    [TypeConverter(typeof(Wlan80211axEvmLimitsTypeConverter))]
    public class Wlan80211axEvmLimits
    {
        /// <summary>
        /// Creates a new instance of the Wlan80211axEvmLimits class
        /// </summary>
        /// <param name="values">Contains the UpperLimitMcs* that will serves as the limits.
        /// NOTE That it is assumed that the MaxNumberOfLimits is the total length of values</param>
        internal Wlan80211axEvmLimits(double[] values)
        {
            // This overload sets MaxNumberOfLimits from the number of fields read, so it is always
            // 14 and never depends on the array length.
            int index = 0;

            // Set the values
            // NOTE that there is no "FutureLimits" in case of values[] containing more number of values than fields are declared
            // These will be ignored and values[] MUST not contain more number of values than declared fields
            UpperLimitMcs0 = values[index++];
            // Fields are read by position, so values[1] is MCS 1 and so on. Any array shorter than
            // 14 throws before the object is complete.
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];

            // After reading MCS 0 to 13 the index is 14.
            MaxNumberOfLimits = index;
        }

        /// <summary>
        /// Creates a new instance of the Wlan80211axEvmLimits class
        /// </summary>
        /// <param name="values">Contains the UpperLimitMcs* that will serves as the limits</param>
        /// <param name="numberOfLimits">Is the number of UpperLimitMcs that will actually serve as limits.
        /// NOTE that indicated numberOfLimits can be less or more than the actual number of fields declared in this class which will be ignored</param>
        internal Wlan80211axEvmLimits(double[] values, int numberOfLimits)
        {
            // All 14 fields are read whatever numberOfLimits says, so values must still hold at
            // least 14 entries even when numberOfLimits is smaller.
            int index = 0;

            // Set the values
            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];

            // This only records the count supplied by the caller and may differ from 14. For
            // example, a 12-part reply that was padded to 14 values still reports 12 here.
            MaxNumberOfLimits = numberOfLimits;
        }

        /// <summary>
        /// The upper limit for MCS 0 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs0 { get; set; }

        /// <summary>
        /// The upper limit for MCS 1 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs1 { get; set; }

        /// <summary>
        /// The upper limit for MCS 2 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs2 { get; set; }

        /// <summary>
        /// The upper limit for MCS 3 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs3 { get; set; }

        /// <summary>
        /// The upper limit for MCS 4 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs4 { get; set; }

        /// <summary>
        /// The upper limit for MCS 5 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs5 { get; set; }

        /// <summary>
        /// The upper limit for MCS 6 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs6 { get; set; }

        /// <summary>
        /// The upper limit for MCS 7 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs7 { get; set; }

        /// <summary>
        /// The upper limit for MCS 8 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs8 { get; set; }

        /// <summary>
        /// The upper limit for MCS 9 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs9 { get; set; }

        /// <summary>
        /// The upper limit for MCS 10 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs10 { get; set; }

        /// <summary>
        /// The upper limit for MCS 11 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs11 { get; set; }

        /// <summary>
        /// The upper limit for MCS 12 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs12 { get; set; }

        /// <summary>
        /// The upper limit for MCS 13 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs13 { get; set; }

        /// <summary>
        /// The maximum number of segment limits for 802.11ax
        /// </summary>
        public int MaxNumberOfLimits { get; set; }
    }


    /// <summary>
    /// 802.11n/802.11ac/802.11ax/802.11be transmitter EVM limits. Defined for MCS 0 to MCS 13
    /// </summary>
    /// <seealso cref="Wlan80211axEvmLimitsLessTypeConverter"/>
    [TypeConverter(typeof(Wlan80211axEvmLimitsLessTypeConverter))]
    public class Wlan80211axEvmLimitsLess
    {
        /// <summary>
        /// Creates a new instance of the Wlan80211axEvmLimitsLess class
        /// </summary>
        /// <param name="values">Contains the UpperLimitMcs* that will serves as the limits.
        /// NOTE That it is assumed that the MaxNumberOfLimits is the total length of values</param>
        internal Wlan80211axEvmLimitsLess(double[] values)
        {
            // This has the same layout as Wlan80211axEvmLimits. The values array must hold 14
            // entries in MCS order, and MaxNumberOfLimits ends up as 14.
            int index = 0;

            // Set the values
            // NOTE that there is no "FutureLimits" in case of values[] containing more number of values than fields are declared
            // These will be ignored and values[] MUST not contain more number of values than declared fields
            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];

            // Always 14, because index counts the fields that were read.
            MaxNumberOfLimits = index;
        }

        /// <summary>
        /// Creates a new instance of the Wlan80211axEvmLimitsLess class
        /// </summary>
        /// <param name="values">Contains the UpperLimitMcs* that will serves as the limits</param>
        /// <param name="numberOfLimits">Is the number of UpperLimitMcs that will actually serve as limits.
        /// NOTE that indicated numberOfLimits can be less or more than the actual number of fields declared in this class which will be ignored</param>
        internal Wlan80211axEvmLimitsLess(double[] values, int numberOfLimits)
        {
            // All 14 values are read even if numberOfLimits is less than 14, so the caller has to
            // pad short replies before building this object.
            int index = 0;

            // Set the values
            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];

            // This is the caller's count, kept separate from the number of fields actually filled.
            MaxNumberOfLimits = numberOfLimits;
        }

        /// <summary>
        /// The upper limit for MCS 0 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs0 { get; set; }

        /// <summary>
        /// The upper limit for MCS 1 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs1 { get; set; }

        /// <summary>
        /// The upper limit for MCS 2 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs2 { get; set; }

        /// <summary>
        /// The upper limit for MCS 3 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs3 { get; set; }

        /// <summary>
        /// The upper limit for MCS 4 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs4 { get; set; }

        /// <summary>
        /// The upper limit for MCS 5 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs5 { get; set; }

        /// <summary>
        /// The upper limit for MCS 6 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs6 { get; set; }

        /// <summary>
        /// The upper limit for MCS 7 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs7 { get; set; }

        /// <summary>
        /// The upper limit for MCS 8 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs8 { get; set; }

        /// <summary>
        /// The upper limit for MCS 9 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs9 { get; set; }

        /// <summary>
        /// The upper limit for MCS 10 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs10 { get; set; }

        /// <summary>
        /// The upper limit for MCS 11 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs11 { get; set; }

        /// <summary>
        /// The upper limit for MCS 12 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs12 { get; set; }

        /// <summary>
        /// The upper limit for MCS 13 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs13 { get; set; }

        /// <summary>
        /// The maximum number of segment limits for 802.11n/802.11ac/802.11ax/802.11be
        /// </summary>
        public int MaxNumberOfLimits { get; set; }
    }


    /// <summary>
    /// Provides a type converter to convert 802.11be limits EVM information to string and from string representations
    /// </summary>
    internal class Wlan80211beEvmLimitsLargerTypeConverter : CSVDoubleResponseParser<Wlan80211beEvmLimitsLarger>
    {
        // The number of parameters we are expecting in QUERY? queries. As each type of media has different sized return values
        const int ResponseParts = 14;

        /// <summary>
        /// This is introduced since 802.11bn has parameter count 12 separately for MCS1x profile (personality -1)
        /// which is not considered in IEEE standard
        /// </summary>
        const int ResponseMinParts = 12;

        /// <summary>
        /// These limits fill MCS 12 and 13 when the reply stops after MCS 11, so that the parser
        /// always sees 14 values.
        /// </summary>
        const string mcs12evmUlim = "-38";
        const string mcs13evmUlim = "-38";

        /// <summary>
        /// Creates a new instance of the Wlan80211beEvmLimitsLargerTypeConverter class
        /// </summary>
        public Wlan80211beEvmLimitsLargerTypeConverter() : base(ResponseParts)
        {
        }

        /// <summary>
        /// Ensures that the supplied value is of a valid format that can be converted
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value">The value to be tested</param>
        /// <returns>True if the supplied value is a valid format</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // We need to work with a string
            string sValue = value as string;

            if (sValue == null)
            {
                return false;
            }

            // Count here
            string[] parts = sValue.Split(new char[] { ',' });

            // We need to normalize it to have a standard response and for further compatibility of the code
            if (parts.Length == ResponseMinParts)
            {
                // Resizing and filling the parts array has no effect on the result, because only
                // the extended sValue is passed to the base check.
                Array.Resize(ref parts, parts.Length + 2);

                parts[ResponseMinParts] = mcs12evmUlim;
                parts[ResponseMinParts + 1] = mcs13evmUlim;

                // A 12-part reply becomes 14 parts, for example "a,...,l" becomes
                // "a,...,l,-38,-38". Replies of any other length are passed on unchanged for the
                // base class to check against ResponseParts.
                sValue += $",{mcs12evmUlim},{mcs13evmUlim}";
            }

            return base.IsValid(context, sValue);
        }

        /// <summary>
        /// Creates an instance of the Wlan80211beEvmLimitsLarger class from a string
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value">The string containing the information to be converted</param>
        /// <returns>An object representing the converted string information</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Verify that the response is of the correct format
            string sValue = value as string;

            // Count here
            string[] parts = sValue.Split(new char[] { ',' });

            // We need to normalize it to have a standard response and for further compatibility of the code
            if (parts.Length == ResponseMinParts)
            {
                // The same padding is applied here as in IsValid, so a reply that passed
                // validation parses to 14 values.
                sValue += $",{mcs12evmUlim},{mcs13evmUlim}";
            }            

            ResponseToParse(sValue);
            // The count passed on is taken from the unpadded split, so a padded 12-part reply
            // reports 12 limits while all 14 fields are still filled.
            return Utils.CreateInstance<Wlan80211beEvmLimitsLarger>(ParseAll(), parts.Length);
        }
    }

    /// <summary>
    /// 802.11be transmitter EVM limits. Defined for MCS 0 to MCS 13
    /// </summary>
    /// <seealso cref="Wlan80211axEvmLimitsLargerTypeConverter"/>
    [TypeConverter(typeof(Wlan80211axEvmLimitsLargerTypeConverter))]
    public class Wlan80211axEvmLimitsLarger
    {
        /// <summary>
        /// Creates a new instance of the Wlan80211axEvmLimitsLarger class
        /// </summary>
        /// <param name="values">Contains the UpperLimitMcs* that will serves as the limits.
        /// NOTE That it is assumed that the MaxNumberOfLimits is the total length of values</param>
        internal Wlan80211axEvmLimitsLarger(double[] values)
        {
            int index = 0;

            // Set the values
            // NOTE that there is no "FutureLimits" in case of values[] containing more number of values than fields are declared
            // These will be ignored and values[] MUST not contain more number of values than declared fields
            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];

            MaxNumberOfLimits = index;
        }

        /// <summary>
        /// Creates a new instance of the Wlan80211axEvmLimitsLarger class
        /// </summary>
        /// <param name="values">Contains the UpperLimitMcs* that will serves as the limits</param>
        /// <param name="numberOfLimits">Is the number of UpperLimitMcs that will actually serve as limits.
        /// NOTE that indicated numberOfLimits can be less or more than the actual number of fields declared in this class which will be ignored</param>
        internal Wlan80211axEvmLimitsLarger(double[] values, int numberOfLimits)
        {
            int index = 0;

            // Set the values
            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];

            MaxNumberOfLimits = numberOfLimits;
        }

        /// <summary>
        /// The upper limit for MCS 0 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs0 { get; set; }

        /// <summary>
        /// The upper limit for MCS 1 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs1 { get; set; }

        /// <summary>
        /// The upper limit for MCS 2 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs2 { get; set; }

        /// <summary>
        /// The upper limit for MCS 3 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs3 { get; set; }

        /// <summary>
        /// The upper limit for MCS 4 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs4 { get; set; }

        /// <summary>
        /// The upper limit for MCS 5 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs5 { get; set; }

        /// <summary>
        /// The upper limit for MCS 6 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs6 { get; set; }

        /// <summary>
        /// The upper limit for MCS 7 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs7 { get; set; }

        /// <summary>
        /// The upper limit for MCS 8 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs8 { get; set; }

        /// <summary>
        /// The upper limit for MCS 9 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs9 { get; set; }

        /// <summary>
        /// The upper limit for MCS 10 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs10 { get; set; }

        /// <summary>
        /// The upper limit for MCS 11 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs11 { get; set; }

        /// <summary>
        /// The upper limit for MCS 12 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs12 { get; set; }

        /// <summary>
        /// The upper limit for MCS 13 transmitter EVM measurements
        /// </summary>
        public double UpperLimitMcs13 { get; set; }

        /// <summary>
        /// The maximum number of segment limits for 802.11be
        /// </summary>
        public int MaxNumberOfLimits { get; set; }
    }
}
