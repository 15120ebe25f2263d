/*
 * Type converters that check instrument query responses and turn them into result types. The CSV
 * converters pass a base part count to their base class. Those whose responses include a count
 * field override IsValid, so that the total number of comma-separated parts must match that count.
 * The binary converters add nothing to BinaryResponseTypeConverter beyond choosing the parser
 * type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BYTENARY = System.Byte;
using NUMARY = System.UInt16;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    #region Type Converters


    /// <summary>
    /// Converts CSV response of :WLAN:PACKet<x>:MEASurement[:BASIc]:SUMMary? to a list of frequency values
    /// </summary>
    internal class WlanSpotFrequencyListTypeConverter : CSVDoubleResponseParser<WlanSpotFrequencyList>
    {
        private const int BaseResponseParts = 1;
        private const int BasePartsPerItem = 1;

        // Index of the parts in the payload

        private const int NumItemsIndex = 0;

        public WlanSpotFrequencyListTypeConverter() : base(BaseResponseParts) { }

        /// <summary>
        /// Makes sure the string is a count followed by that number of values separated by commas
        /// </summary>

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string stringVal = value as string;
            if (stringVal == null)
                return false;
            string[] values = stringVal.Split(',');
            if (values.Length > 0)
            {
                int num = 0;
                if (int.TryParse(values[NumItemsIndex], out num))
                {
                    // The first field is the item count N and must be followed by exactly N
                    // values. For example, "3,1.5,2.5,3.5" passes with four parts, while "3,1.5"
                    // and any string with a non-numeric first field fail.
                    return (values.Length == BaseResponseParts + (BasePartsPerItem * num));
                }
            }
            return false;
        }
    }

    //:WLAN:PACKet<x>:CSPectrum:RESult[:LIST]?
    /// <summary>
    /// Converts CSV response of :WLAN:PACKet<x>:CSPectrum:RESult[:LIST]? to a CwSpectralProfileBinaryResponseParser
    /// </summary>
    internal class CwSpectralProfileBinaryTypeConverter : BinaryResponseTypeConverter<CwSpectralProfileBinaryResponseParser>
    {
    }

    /// <summary>
    /// Only supplies the constellation parser type to BinaryResponseTypeConverter; the class adds
    /// no members.
    /// </summary>
    internal class WlanEvmConstellationBinaryTypeConverter : BinaryResponseTypeConverter<WlanEvmConstellationBinaryResponseParser>
    {
    }

    // :WLAN:PACKet<x>:P:TXP:LIST?
    internal class Wlan80211pTxPowerLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211pTxPowerLimits>
    {
        private const int ResponseParts = 4;
        public Wlan80211pTxPowerLimitsTypeConverter() : base(ResponseParts) { }

    }
    // :WLAN:PACKet<x>:P:SMAS:LIST?
    // Example response string from firmware
    // 7,1,20,0.5,35,-28,-20,10,0,0,0.5,50,-28,-20,10,0,0,1,70,-28,-20,0,-10,0,1.5,80,-40,-28,0,0,-10,10,96,-40,-28,0,-10,-10
    internal class Wlan80211pPowerClassSpectralMaskLimitsTypeConverter : CSVResponseParser<Wlan80211pPowerClassSpectralMaskLimits, string>
    {
        private const int BaseResponseParts = 6;

        public Wlan80211pPowerClassSpectralMaskLimitsTypeConverter() : base(BaseResponseParts) { }
    }

    // Custom converter because it changes the number of response parts
    internal class TrueMimoStatusTypeConverter : CSVResponseParser<TrueMimoStatus, string>
    {
        public TrueMimoStatusTypeConverter() : base(0) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            bool retResult = true;
            string stringVal = value as string;
            // A null value, or one that is not a string, is rejected.
            if (stringVal == null)
                retResult = false;
            else
            {
                string[] values = stringVal.Split(',');
                // Fewer than three parts cannot contain the packet count, so the string is
                // rejected before the count is read.
                if (values.Length < 3)
                    retResult = false;
                else
                {
                    // The third field holds the packet count. If it is non-numeric,
                    // Convert.ToInt32 throws instead of returning false.
                    int numPackets = Convert.ToInt32(values[2]);
                    // Three header parts plus four parts per packet; for example, two packets need
                    // exactly 11 parts.
                    int exResponseParts = (numPackets * 4) + 3;
                    if (values.Length != exResponseParts)
                        retResult = false;
                }
            }
            return retResult;
        }
    }


    /// <summary>
    /// Converts CSV response of :BT:PACKet<x>:EDR:DPSK:RESult[:LIST]? to a BtEdrDifferentialPhaseEncodingSummaryResult
    /// </summary>
    internal class BtEdrDifferentialPhaseEncodingSummaryResultTypeConverter : CSVDoubleResponseParser<BtEdrDifferentialPhaseEncodingSummaryResult>
    {
        /// <summary>
        /// There is no IsValid override here, so checking the eleven-part response is left to
        /// CSVDoubleResponseParser.
        /// </summary>
        private const int BaseResponseParts = 11;

        public BtEdrDifferentialPhaseEncodingSummaryResultTypeConverter() : base(BaseResponseParts) { }
    }

    #endregion Type Converters
}
