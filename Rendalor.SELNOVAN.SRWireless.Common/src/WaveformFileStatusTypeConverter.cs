/*
 * Turns text replies into WaveformFileStatus values through the TypeConverter framework.
 * CanConvertFrom declares string support, and ConvertFrom maps null or empty input to
 * UnknownStatus, parses other strings as integers and passes any other input type to the base
 * converter.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    public class WaveformFileStatusTypeConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                // Allow conversion from an INT
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // Null input yields UnknownStatus instead of an exception.
            if (value == null) {
                return WaveformFileStatus.UnknownStatus;
            }

            if (value is string) {
                // This method will convert from an INT return by SCPI and into a *proper* enumeration value

                // First, need to remove line-endings
                string parseFrom = value as string;
                if (string.IsNullOrEmpty(parseFrom)) {
                    return WaveformFileStatus.UnknownStatus;
                }
                // could be any combination
                parseFrom.Trim(new char[] { '\r', '\n' });

                int parsedInt;
                // With the default integer style, int.TryParse accepts leading and trailing
                // whitespace, so "3\r\n" parses to 3.
                bool didParse = int.TryParse(parseFrom, out parsedInt);
                if (!didParse) {
                    // Non-numeric text, such as "ERR", throws rather than falling back to
                    // UnknownStatus.
                    throw new System.InvalidOperationException(string.Format("Unknown response: {0}", parseFrom));
                }

                WaveformFileStatus retVal = WaveformFileStatus.UnknownStatus;
                // An integer with no named member in the enum stays UnknownStatus instead of
                // becoming an unnamed enum value.
                if (typeof(WaveformFileStatus).IsEnumDefined(parsedInt)) {
                    retVal = (WaveformFileStatus)parsedInt;
                }

                return retVal;
            }
            else {
                // Other types go to the base converter.
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
