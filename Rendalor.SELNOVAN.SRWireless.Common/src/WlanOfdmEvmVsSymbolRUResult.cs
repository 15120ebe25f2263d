using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result structure for WLAN OFDM EVM vs Symbol per RU test.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(WlanOfdmEvmVsSymbolRUResultTypeConverter))]
    public class WlanOfdmEvmVsSymbolRUResult
    {
        /// <summary>
        /// Result constructor to set base variables
        /// </summary>
        internal WlanOfdmEvmVsSymbolRUResult(double[] values)
        {
            // Fixed header of 5 values, followed by a variable-length tail of NumberOfSymbols EVM
            // values. For example, 4 symbols need 9 values.
            int i = 0;
            this.SegmentIndex = (int)values[i++];
            this.PacketIndex = (int)values[i++];
            this.RuIndex = (int)values[i++];
            this.ExtensionCode = (int)values[i++];
            this.NumberOfSymbols = (int)values[i++];

            this.EvmPerSymbolArraydB = new List<double>();
            // The count comes from the reply itself. A count larger than the values that follow
            // throws, and zero or a negative count gives an empty list.
            for (int j = 0; j < this.NumberOfSymbols; j++)
            {
                this.EvmPerSymbolArraydB.Add(values[i++]);
            }
        }

        /// <summary>
        /// Captured segment index
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Captured packet index
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// RU index
        /// </summary>
        public int RuIndex { get; private set; }

        /// <summary>
        /// Extension Code
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Number of symbols
        /// </summary>
        public int NumberOfSymbols { get; private set; }

        /// <summary>
        /// EVM results for each symbol in array.
        /// </summary>
        public List<double> EvmPerSymbolArraydB { get; private set; }
    }
}
