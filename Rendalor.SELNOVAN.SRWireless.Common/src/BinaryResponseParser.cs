/*
 * Reads typed values one after another from a byte array. A derived parser calls the GetNext
 * methods in the exact order of the response layout. Each read takes its value at the shared
 * offset, which starts at 0, and then moves the offset forward by the value's size. The derived
 * class exposes the finished result through ParsedObject.
 */
using System;
using System.Text;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Base class for parsing binary data.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal abstract class BinaryResponseParser<TValue> : IResponseParser
    {
        protected static Encoding ANSIEncoding = Encoding.GetEncoding(1252); // ANSI.
        private byte[] bytes;
        private int offset;

        public BinaryResponseParser(byte[] bytes)
        {
            // Only the array reference is stored; the bytes are not copied, so the parser reads
            // whatever the caller's array holds.
            this.bytes = bytes;
        }

        protected void ParseArray(IndexedEnumerable<TValue> array, Func<TValue> getNextValue)
        {
            for (int i = 0; i < array.Count; ++i)
            {
                array[i] = getNextValue();
            }
        }

        protected int GetNextInt32()
        {
            int value = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            return value;
        }

        protected Int16 GetNextInt16()
        {
            Int16 value = BitConverter.ToInt16(bytes, offset);
            offset += 2;
            return value;
        }

        protected float GetNextFloat32()
        {
            float value = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            return value;
        }

        /// <summary>
        /// True while any byte is left, even if too few remain for a whole value.
        /// </summary>
        protected bool DataRemaining()
        {
            return offset < bytes.Length;
        }

        public abstract object ParsedObject { get; }
    }
   
}
