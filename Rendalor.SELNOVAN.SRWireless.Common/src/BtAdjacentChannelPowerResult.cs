using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result structure for BT Adjacent Channel Power test.
    /// </summary>
    /// <remarks>
    /// Class added so that users can query IBtSoftware.AdjacentChannelPowerResult and have the results return as a structure.
    /// </remarks>
    public class BtAdjacentChannelPowerResult
    {   
        /// <summary>
        /// Result constructor to set base variables
        /// </summary>
        internal BtAdjacentChannelPowerResult(double[] values)
        {
            // The reply is read strictly by position, so the field order below must match the
            // instrument's reply order exactly. Moving or dropping one line shifts every later
            // field by one slot.
            double[] var = values;
            int i = 0;

            // Layout is 2 index fields, 11 powers for channels -5..+5, 1 overall flag, then 11
            // per-channel flags: 25 values in all. A shorter array throws
            // IndexOutOfRangeException, and extra values are ignored.
            this.SegmentIndex = (int)var[i++];
            this.PacketIndex = (int)var[i++];
            this.PowerChannelNeg5 = var[i++];
            this.PowerChannelNeg4 = var[i++];
            this.PowerChannelNeg3 = var[i++];
            this.PowerChannelNeg2 = var[i++];
            this.PowerChannelNeg1 = var[i++];
            this.PowerChannel0 = var[i++];
            this.PowerChannelPos1 = var[i++];
            this.PowerChannelPos2 = var[i++];
            this.PowerChannelPos3 = var[i++];
            this.PowerChannelPos4 = var[i++];
            this.PowerChannelPos5 = var[i++];
            // Convert.ToBoolean on a double gives false only for 0.0. Any other value, including
            // NaN, reads as true.
            this.Result = Convert.ToBoolean(var[i++]);
            this.ResultChannelNeg5 = Convert.ToBoolean(var[i++]);
            this.ResultChannelNeg4 = Convert.ToBoolean(var[i++]);
            this.ResultChannelNeg3 = Convert.ToBoolean(var[i++]);
            this.ResultChannelNeg2 = Convert.ToBoolean(var[i++]);
            this.ResultChannelNeg1 = Convert.ToBoolean(var[i++]);
            this.ResultChannel0 = Convert.ToBoolean(var[i++]);
            this.ResultChannelPos1 = Convert.ToBoolean(var[i++]);
            this.ResultChannelPos2 = Convert.ToBoolean(var[i++]);
            this.ResultChannelPos3 = Convert.ToBoolean(var[i++]);
            this.ResultChannelPos4 = Convert.ToBoolean(var[i++]);
            this.ResultChannelPos5 = Convert.ToBoolean(var[i++]);
        }

        #region properties

        /// <summary>
        /// Captured segment index
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Captured packet index
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// ACPR -5 channel
        /// </summary>
        public double PowerChannelNeg5 { get; private set; }

        /// <summary>
        /// ACPR -4 channel
        /// </summary>
        public double PowerChannelNeg4 { get; private set; }

        /// <summary>
        /// ACPR -3 channel
        /// </summary>
        public double PowerChannelNeg3 { get; private set; }

        /// <summary>
        /// ACPR -2 channel
        /// </summary>
        public double PowerChannelNeg2 { get; private set; }

        /// <summary>
        /// ACPR -1 channel
        /// </summary>
        public double PowerChannelNeg1 { get; private set; }

        /// <summary>
        /// ACPR 0 channel
        /// </summary>
        public double PowerChannel0 { get; private set; }

        /// <summary>
        /// ACPR +1 channel
        /// </summary>
        public double PowerChannelPos1 { get; private set; }

        /// <summary>
        /// ACPR +2 channel
        /// </summary>
        public double PowerChannelPos2 { get; private set; }

        /// <summary>
        /// ACPR +3 channel
        /// </summary>
        public double PowerChannelPos3 { get; private set; }

        /// <summary>
        /// ACPR +4 channel
        /// </summary>
        public double PowerChannelPos4 { get; private set; }

        /// <summary>
        /// ACPR +5 channel
        /// </summary>
        public double PowerChannelPos5 { get; private set; }

        /// <summary>
        /// Overall result
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>
        /// Result of -5 channel
        /// </summary>
        public bool ResultChannelNeg5 { get; private set; }

        /// <summary>
        /// Result of -4 channel
        /// </summary>
        public bool ResultChannelNeg4 { get; private set; }

        /// <summary>
        /// Result of -3 channel
        /// </summary>
        public bool ResultChannelNeg3 { get; private set; }

        /// <summary>
        /// Result of -2 channel
        /// </summary>
        public bool ResultChannelNeg2 { get; private set; }

        /// <summary>
        /// Result of -1 channel
        /// </summary>
        public bool ResultChannelNeg1 { get; private set; }

        /// <summary>
        /// Result of 0 channel
        /// </summary>
        public bool ResultChannel0 { get; private set; }

        /// <summary>
        /// Result of +1 channel
        /// </summary>
        public bool ResultChannelPos1 { get; private set; }

        /// <summary>
        /// Result of +2 channel
        /// </summary>
        public bool ResultChannelPos2 { get; private set; }

        /// <summary>
        /// Result of +3 channel
        /// </summary>
        public bool ResultChannelPos3 { get; private set; }

        /// <summary>
        /// Result of +4 channel
        /// </summary>
        public bool ResultChannelPos4 { get; private set; }

        /// <summary>
        /// Result of +5 channel
        /// </summary>
        public bool ResultChannelPos5 { get; private set; }

        #endregion
    }
}
