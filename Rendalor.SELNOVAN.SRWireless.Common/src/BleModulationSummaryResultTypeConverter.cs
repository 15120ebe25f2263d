/*
 * Provides the converter for summary BLE modulation results, which leaves all parsing to the CSV
 * double parser base and only fixes the part count it expects.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing "Result,BtTemSummaryResult,NumInRange,Avg,Max,CenterFreqErrorAvgLowerLimitPassFail,
    /// CenterFreqErrorAvgUpperLimitPassFail,CenterFreqErrorMaxLowerLimitPassFail,CenterFreqErrorMaxUpperLimitPassFail,
    /// F1AvgFreqDevAvgLowerLimitPassFail,F1AvgFreqDevAvgUpperLimitPassFail,
    /// F1AvgFreqDevMaxLowerLimitPassFail,F1AvgFreqDevMaxUpperLimitPassFail,F2AvgFreqDevAvgLowerLimitPassFail,
    /// F2AvgFreqDevAvgUpperLimitPassFail,F2AvgFreqDevMaxLowerLimitPassFail,F2AvgFreqDevMaxUpperLimitPassFail(,OverallPassFailStatus)"
    /// into a Bt BleModulationResult object.
    /// </summary>
    internal class BleModulationSummaryResultTypeConverter : CSVDoubleResponseParser<BleModulationSummaryResult>
    {
        /// <summary>
        /// The base parser receives 19 as its part count, so changing this value changes what every
        /// summary response must supply.
        /// </summary>
        private const int BaseResponseParts = 19;

        public BleModulationSummaryResultTypeConverter()
            : base(BaseResponseParts)
        { }
    }
}
