using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Class added so that users can query WSgSoftware.InBandEmissionsSummaryResult
    /// and have the results return as a structure.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(BleInBandEmissionsSummaryResultTypeConverter))]
    public class BleInBandEmissionsSummaryResult : BleInBandEmissionsResult
    {
        /// <summary>
        /// Construct a structure for results
        /// </summary>
        /// <param name="values">Array of results returned from the software</param>
        internal BleInBandEmissionsSummaryResult(double[] values):base(values)
        {
            // Recomputed from ExtensionCode because the base keeps its flag local. The worst-case
            // numbers start at the Index the base constructor stopped at: 26 or 38.
            Boolean bExtCode = ((this.ExtensionCode & 0x1) == 0x1);

            // Worst case packet number.
            // The following values are either a valid value, or NaN, so they need 
            // to be calculated differently
            if (bExtCode == true)
            {
                // Same channel order as the base: -8..-6 only when bit 0 is set, then -5..+5, then
                // +6..+8 only when bit 0 is set. The full reply has 37 values without the bit and
                // 55 with it.
                this.WorstCasePacketNumChannelNeg8 = GetWorstCasePacketNumber(values[this.Index++]);
                this.WorstCasePacketNumChannelNeg7 = GetWorstCasePacketNumber(values[this.Index++]);
                this.WorstCasePacketNumChannelNeg6 = GetWorstCasePacketNumber(values[this.Index++]);
            }
            else
            {
                // An absent channel gets 0, the same value GetWorstCasePacketNumber returns for
                // NaN. So 0 cannot tell "no channel" apart from "no value".
                this.WorstCasePacketNumChannelNeg8 = 0;
                this.WorstCasePacketNumChannelNeg7 = 0;
                this.WorstCasePacketNumChannelNeg6 = 0;
            }

            this.WorstCasePacketNumChannelNeg5 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelNeg4 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelNeg3 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelNeg2 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelNeg1 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannel0 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelPos1 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelPos2 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelPos3 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelPos4 = GetWorstCasePacketNumber(values[this.Index++]);
            this.WorstCasePacketNumChannelPos5 = GetWorstCasePacketNumber(values[this.Index++]);
            if (bExtCode == true)
            {
                this.WorstCasePacketNumChannelPos6 = GetWorstCasePacketNumber(values[this.Index++]);
                this.WorstCasePacketNumChannelPos7 = GetWorstCasePacketNumber(values[this.Index++]);
                this.WorstCasePacketNumChannelPos8 = GetWorstCasePacketNumber(values[this.Index++]);
            }
            else
            {
                this.WorstCasePacketNumChannelPos6 = 0;
                this.WorstCasePacketNumChannelPos7 = 0;
                this.WorstCasePacketNumChannelPos8 = 0;
            }

        }

        #region properties

        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg8 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg8 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg7 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg7 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg6 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg6 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg5 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg5 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg4 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg4 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg3 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg3 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg2 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg2 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelNeg1 channel
        /// </summary>
        public int WorstCasePacketNumChannelNeg1 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannel0 channel
        /// </summary>
        public int WorstCasePacketNumChannel0 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos1 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos1 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos2 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos2 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos3 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos3 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos4 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos4 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos5 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos5 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos6 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos6 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos7 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos7 { get; private set; }
        /// <summary>
        /// InBand Emissions WorstCasePacketNumChannelPos8 channel
        /// </summary>
        public int WorstCasePacketNumChannelPos8 { get; private set; }

        #endregion

        /// <summary>
        /// Helper method for calculating worst case
        /// </summary>
        /// <param name="value">Value returned from SCPI that is either a valid value or NaN</param>
        /// <returns>Returns worst case for measurement</returns>
        private int GetWorstCasePacketNumber(double value)
        {
            // Worst case packet number.
            // The following values are either a valid value, or NaN, so they need 
            // to be calculated differently

            if (double.IsNaN(value) == true)
            {
                // A direct cast of NaN to int gives an unspecified value in C#, so NaN is mapped
                // to 0 explicitly.
                return 0;
            }

            // The cast truncates toward zero: 3.9 becomes 3.
            return (int)value;
        }
    }
}
