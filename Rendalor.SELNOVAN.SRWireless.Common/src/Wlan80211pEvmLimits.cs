using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class encapsulates the evm limits for the Wlan80211p measurements
    /// </summary>
    /// <seealso cref="Wlan80211pTxQualityPacketResult"/>
    [TypeConverter(typeof(Wlan80211pEvmLimitsTypeConverter))]
    public class Wlan80211pEvmLimits
    {

        /// <summary>
        /// A shorter array throws when indexed; the property names, not the array, decide the
        /// meaning of each value.
        /// </summary>
        internal Wlan80211pEvmLimits(double[] values)
        {


            int index = 0;

            // The 24 limits come grouped by bandwidth: eight at 5 MHz, eight at 10 MHz, eight at
            // 20 MHz. Within each group they run in rising data rate order. Indices 0 to 7 are 5
            // MHz, 8 to 15 are 10 MHz, and 16 to 23 are 20 MHz.
            this.UpperLimit1p5Mbps5MHz = values[index++];
            this.UpperLimit2p25Mbps5MHz = values[index++];
            this.UpperLimit3Mbps5MHz = values[index++];
            this.UpperLimit4p5Mbps5MHz = values[index++];
            this.UpperLimit6Mbps5MHz = values[index++];
            this.UpperLimit9Mbps5MHz = values[index++];
            this.UpperLimit12Mbps5MHz = values[index++];
            this.UpperLimit13p5Mbps5MHz = values[index++];
            // From here on the 10 MHz group starts at index 8; its rates are double those of the 5
            // MHz group.
            this.UpperLimit3Mbps10MHz = values[index++];
            this.UpperLimit4p5Mbps10MHz = values[index++];
            this.UpperLimit6Mbps10MHz = values[index++];
            this.UpperLimit9Mbps10MHz = values[index++];
            this.UpperLimit12Mbps10MHz = values[index++];
            this.UpperLimit18Mbps10MHz = values[index++];
            this.UpperLimit24Mbps10MHz = values[index++];
            this.UpperLimit27Mbps10MHz = values[index++];
            // The 20 MHz group starts at index 16.
            this.UpperLimit6Mbps20MHz = values[index++];
            this.UpperLimit9Mbps20MHz = values[index++];
            this.UpperLimit12Mbps20MHz = values[index++];
            this.UpperLimit18Mbps20MHz = values[index++];
            this.UpperLimit24Mbps20MHz = values[index++];
            this.UpperLimit36Mbps20MHz = values[index++];
            this.UpperLimit48Mbps20MHz = values[index++];
            this.UpperLimit54Mbps20MHz = values[index++];
        }


        /// <summary>
        /// Gets the upper limit of the 5 MHz 1.5 Mbps packet EVM
        /// </summary>
        public double UpperLimit1p5Mbps5MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 2.25 Mbps packet EVM
        /// </summary>
        public double UpperLimit2p25Mbps5MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 3 Mbps packet EVM
        /// </summary>
        public double UpperLimit3Mbps5MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 4.5 Mbps packet EVM
        /// </summary>
        public double UpperLimit4p5Mbps5MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 6 Mbps packet EVM
        /// </summary>
        public double UpperLimit6Mbps5MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 9 Mbps packet EVM
        /// </summary>
        public double UpperLimit9Mbps5MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 12 Mbps packet EVM
        /// </summary>
        public double UpperLimit12Mbps5MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 5 MHz 13.5 Mbps packet EVM
        /// </summary>
        public double UpperLimit13p5Mbps5MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 3 Mbps packet EVM
        /// </summary>
        public double UpperLimit3Mbps10MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 4.5 Mbps packet EVM
        /// </summary>
        public double UpperLimit4p5Mbps10MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 6 Mbps packet EVM
        /// </summary>        
        public double UpperLimit6Mbps10MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 9 Mbps packet EVM
        /// </summary>
        public double UpperLimit9Mbps10MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 12 Mbps packet EVM
        /// </summary>
        public double UpperLimit12Mbps10MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 18 Mbps packet EVM
        /// </summary>
        public double UpperLimit18Mbps10MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 24 Mbps packet EVM
        /// </summary>
        public double UpperLimit24Mbps10MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 10 MHz 27 Mbps packet EVM
        /// </summary>
        public double UpperLimit27Mbps10MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 6 Mbps packet EVM
        /// </summary>
        public double UpperLimit6Mbps20MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 9 Mbps packet EVM
        /// </summary>
        public double UpperLimit9Mbps20MHz { get;  set; }
        /// <summary>
        /// Gets the upperl imit of the 20 MHz 12 Mbps packet EVM
        /// </summary>
        public double UpperLimit12Mbps20MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 18 Mbps packet EVM
        /// </summary>
        public double UpperLimit18Mbps20MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 24 Mbps packet EVM
        /// </summary>
        public double UpperLimit24Mbps20MHz { get;  set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 36 Mbps packet EVM
        /// </summary>
        public double UpperLimit36Mbps20MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 48 Mbps packet EVM
        /// </summary>
        public double UpperLimit48Mbps20MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of the 20 MHz 54 Mbps packet EVM
        /// </summary>
        public double UpperLimit54Mbps20MHz { get; set; }

    }
}
