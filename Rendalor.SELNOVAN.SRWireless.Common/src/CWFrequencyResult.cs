using System;
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the Center Frequency query results
    /// </summary>
    [TypeConverter(typeof(CWFrequencyTypeConverter))]
    public class CWFrequencyResult
    {

        #region Constructors
        internal CWFrequencyResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];  
            PacketIndex = (int)values[i++]; 
            // A reply longer than 4 values carries an extension code in the third slot.
            if (values.Length > 4)
            {
                ExtensionCode = (int)values[i++];
            }
            else
            {
                ExtensionCode = 0;
            }

            FrequencyOffsetHz = values[i++];
            // Bit 1 adds the absolute frequency. When it is clear, the frequency is reported as 0.
            if((ExtensionCode & 1) == 1)
            {
                FrequencyHz = values[i++];
            }
            else
            {
                FrequencyHz = 0.0;
            }

            FrequencyOffsetPassed = Convert.ToBoolean(values[i++]);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the SegmentIndex
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the PacketIndex
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the ExtensionCode
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Gets the frequency offset in Hz
        /// </summary>
        public double FrequencyOffsetHz { get; private set; }


        /// <summary>
        /// Gets the frequency in Hz
        /// </summary>
        public double FrequencyHz { get; private set; }

        /// <summary>
        /// Gets whether the frequency is within specified limits
        /// </summary>
        public bool FrequencyOffsetPassed { get; private set; }

        #endregion
    }
}
