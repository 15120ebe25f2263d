using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result structure for BT In-Band Emissions
    /// </summary>
    public class BleInBandEmissionsResult
    {
        /// <summary>
        /// Construct a structure for results
        /// </summary>
        /// <param name="values">Array of results returned from the software</param>
        internal BleInBandEmissionsResult(double[] values)
        {
            // The reply length depends on bit 0 of the extension code. Without it there are 3 + 11
            // + 1 + 11 = 26 values; with it, 3 + 17 + 1 + 17 = 38.
            this.Index = 0;
            int index = this.Index++;
            this.SegmentIndex = (int)values[index];
            index = this.Index++;
            this.PacketIndex = (int)values[index];
            index = this.Index++;
            this.ExtensionCode = (int)values[index];
            // The same bit gates four separate blocks: powers -8..-6, powers +6..+8, flags -8..-6
            // and flags +6..+8. All four must check it, or every later field is read from the
            // wrong slot.
            Boolean bExtCode = ((this.ExtensionCode & 0x1) == 0x1);

            // The extra channels come first within each group. The order is outer negative
            // channels, then the common channels, then outer positive channels.
            if (bExtCode == true)
            {
                index = this.Index++;
                this.PowerChannelNeg8 = values[index];
                index = this.Index++;
                this.PowerChannelNeg7 = values[index];
                index = this.Index++;
                this.PowerChannelNeg6 = values[index];
            }
            else
            {
                // NaN marks a power that was not measured, so it is not mistaken for a real
                // reading of 0.
                this.PowerChannelNeg8 = Double.NaN;
                this.PowerChannelNeg7 = Double.NaN;
                this.PowerChannelNeg6 = Double.NaN;
            }
            index = this.Index++;
            this.PowerChannelNeg5 = values[index];
            index = this.Index++;
            this.PowerChannelNeg4 = values[index];
            index = this.Index++;
            this.PowerChannelNeg3 = values[index];
            index = this.Index++;
            this.PowerChannelNeg2 = values[index];
            index = this.Index++;
            this.PowerChannelNeg1 = values[index];
            index = this.Index++;
            this.PowerChannel0 = values[index];
            index = this.Index++;
            this.PowerChannelPos1 = values[index];
            index = this.Index++;
            this.PowerChannelPos2 = values[index];
            index = this.Index++;
            this.PowerChannelPos3 = values[index];
            index = this.Index++;
            this.PowerChannelPos4 = values[index];
            index = this.Index++;
            this.PowerChannelPos5 = values[index];
            if (bExtCode == true)
            {
                index = this.Index++;
                this.PowerChannelPos6 = values[index];
                index = this.Index++;
                this.PowerChannelPos7 = values[index];
                index = this.Index++;
                this.PowerChannelPos8 = values[index];
            }
            else
            {
                this.PowerChannelPos6 = Double.NaN;
                this.PowerChannelPos7 = Double.NaN;
                this.PowerChannelPos8 = Double.NaN;
            }

            // The overall flag sits between the power block and the per-channel flag block, not at
            // the end of the reply.
            index = this.Index++;
            this.Result = Convert.ToBoolean(values[index]);
            if (bExtCode == true)
            {
                index = this.Index++;
                this.ResultChannelNeg8 = Convert.ToBoolean(values[index]);
                index = this.Index++;
                this.ResultChannelNeg7 = Convert.ToBoolean(values[index]);
                index = this.Index++;
                this.ResultChannelNeg6 = Convert.ToBoolean(values[index]);
            }
            else
            {
                // Unmeasured channels report as passed (true). This differs from the carrier drift
                // packet result, which reports missing flags as false.
                this.ResultChannelNeg8 = true;
                this.ResultChannelNeg7 = true;
                this.ResultChannelNeg6 = true;
            }
            index = this.Index++;
            this.ResultChannelNeg5 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelNeg4 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelNeg3 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelNeg2 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelNeg1 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannel0 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelPos1 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelPos2 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelPos3 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelPos4 = Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.ResultChannelPos5 = Convert.ToBoolean(values[index]);
            if (bExtCode == true)
            {
                index = this.Index++;
                this.ResultChannelPos6 = Convert.ToBoolean(values[index]);
                index = this.Index++;
                this.ResultChannelPos7 = Convert.ToBoolean(values[index]);
                index = this.Index++;
                this.ResultChannelPos8 = Convert.ToBoolean(values[index]);
            }
            else
            {
                this.ResultChannelPos6 = true;
                this.ResultChannelPos7 = true;
                this.ResultChannelPos8 = true;
            }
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
        /// Extension code; if bit 0 is set,
        /// BLE packet extensions and ±6, ±7, and ±8 channels.
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// InBand Emissions PowerChannelNeg8 channel
        /// </summary>
        public double PowerChannelNeg8 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg7 channel
        /// </summary>
        public double PowerChannelNeg7 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg6 channel
        /// </summary>
        public double PowerChannelNeg6 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg5 channel
        /// </summary>
        public double PowerChannelNeg5 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg4 channel
        /// </summary>
        public double PowerChannelNeg4 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg3 channel
        /// </summary>
        public double PowerChannelNeg3 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg2 channel
        /// </summary>
        public double PowerChannelNeg2 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelNeg1 channel
        /// </summary>
        public double PowerChannelNeg1 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannel0 channel
        /// </summary>
        public double PowerChannel0 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos1 channel
        /// </summary>
        public double PowerChannelPos1 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos2 channel
        /// </summary>
        public double PowerChannelPos2 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos3 channel
        /// </summary>
        public double PowerChannelPos3 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos4 channel
        /// </summary>
        public double PowerChannelPos4 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos5 channel
        /// </summary>
        public double PowerChannelPos5 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos6 channel
        /// </summary>
        public double PowerChannelPos6 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos7 channel
        /// </summary>
        public double PowerChannelPos7 { get; private set; }
        /// <summary>
        /// InBand Emissions PowerChannelPos8 channel
        /// </summary>
        public double PowerChannelPos8 { get; private set; }
        /// <summary>
        /// Overall result
        /// </summary>
        public bool Result { get; private set; }

        /// <summary>
        /// InBand Emissions ResultChannelNeg8 channel
        /// </summary>
        public bool ResultChannelNeg8 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg7 channel
        /// </summary>
        public bool ResultChannelNeg7 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg6 channel
        /// </summary>
        public bool ResultChannelNeg6 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg5 channel
        /// </summary>
        public bool ResultChannelNeg5 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg4 channel
        /// </summary>
        public bool ResultChannelNeg4 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg3 channel
        /// </summary>
        public bool ResultChannelNeg3 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg2 channel
        /// </summary>
        public bool ResultChannelNeg2 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelNeg1 channel
        /// </summary>
        public bool ResultChannelNeg1 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannel0 channel
        /// </summary>
        public bool ResultChannel0 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos1 channel
        /// </summary>
        public bool ResultChannelPos1 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos2 channel
        /// </summary>
        public bool ResultChannelPos2 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos3 channel
        /// </summary>
        public bool ResultChannelPos3 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos4 channel
        /// </summary>
        public bool ResultChannelPos4 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos5 channel
        /// </summary>
        public bool ResultChannelPos5 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos6 channel
        /// </summary>
        public bool ResultChannelPos6 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos7 channel
        /// </summary>
        public bool ResultChannelPos7 { get; private set; }
        /// <summary>
        /// InBand Emissions ResultChannelPos8 channel
        /// </summary>
        public bool ResultChannelPos8 { get; private set; }

        /// <summary>
        /// Result index
        /// </summary>
        protected int Index { get; set; }
        #endregion
    }
}
