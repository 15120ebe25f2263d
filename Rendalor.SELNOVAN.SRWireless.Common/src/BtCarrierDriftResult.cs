using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class encapsulates the data returned for the BtCarrierDrift measurements.
    /// </summary>
    public class BtCarrierDriftResult
    {
        /// <summary>
        /// Creates an instance of the class basded on the provided values array.
        /// <param name="values">The values to use to populate the instance.</param>
        /// </summary>
        internal BtCarrierDriftResult(double[] values)
        {

            // Fields are read in fixed reply order: segment, packet, drift, drift rate, then the
            // two pass flags; reordering these lines shifts every later value. At least six values
            // are needed or indexing throws.
            int index = 0;
            // The cast truncates toward zero, so 2.9 becomes 2.
            this.SegmentIndex = (int)values[index++];
            this.PacketIndex = (int)values[index++];
            this.CarrierDrift = values[index++];
            this.CarrierDriftRate = values[index++];
            // Convert.ToBoolean on a double is true for any non-zero value, so 1.0 and -1.0 both
            // count as a pass and only 0.0 is a fail.
            this.CarrierDriftLimitPass = Convert.ToBoolean(values[index++]);
            this.CarrierDriftRateLimitPass = Convert.ToBoolean(values[index++]);
            

        }
        /// <summary>
        /// Gets the segment index for the provided data.
        /// </summary>
        public int SegmentIndex { get; private set; }
        /// <summary>
        /// Gets the packet index for the provided data.
        /// </summary>
        public int PacketIndex { get; private set; }
        /// <summary>
        /// Gets the CarrierDrift for the provided data.
        /// </summary>
        public double CarrierDrift { get; private set; }
        /// <summary>
        /// Gets the Carrier Drift Rate for the provided data.
        /// </summary>
        public double CarrierDriftRate { get; private set; }
        /// <summary>
        /// Gets the Carrier Drift Limit Pass for the provided data.
        /// </summary>
        public bool CarrierDriftLimitPass { get; private set; }
        /// <summary>
        /// Gets the Carrier Drift Rate Limit Pass for the provided data.
        /// </summary>
        public bool CarrierDriftRateLimitPass { get; private set; }

    }
    /// <summary>
    /// This class adds a quick way to display the segment index for a BtCarrierDrift measurement results.
    /// </summary>
    [TypeConverter(typeof(BtCarrierDriftPacketResultTypeConverter))]
    public class BtCarrierDriftPacketResult : BtCarrierDriftResult
    {

        /// <summary>
        /// Parses the same six values as the base; the subclass exists only to carry its own type
        /// converter.
        /// </summary>
        internal BtCarrierDriftPacketResult(double[] values)
            : base(values)
        {

        }
    }

}
