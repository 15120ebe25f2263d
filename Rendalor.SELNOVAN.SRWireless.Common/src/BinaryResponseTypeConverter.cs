/*
 * Turns raw byte replies into result objects: ConvertFrom builds a TParser from the value and
 * returns its ParsedObject, so subclasses only pick the parser type.
 */
using System.ComponentModel;
using System.Globalization;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal abstract class BinaryResponseTypeConverter<TParser> : TypeConverter where TParser: class, IResponseParser
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var parser = Utils.CreateInstance<TParser>(value);
            return parser.ParsedObject;
        }

        /// <summary>
        /// Accepts any byte array, even an empty one, and rejects every other value.
        /// </summary>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var byteResponse = value as byte[];
            if (byteResponse == null)
                return false;

            return true;
        }
    }
}
