/*
 * Declares indices for the 802.11ac EVM limits: centre frequency and symbol clock tolerance,
 * centre frequency leakage per channel width, and an EVM upper limit for each MCS from 0 to 9.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class Wlan80211acEvmMeasurement : WlanOfdmEvmMeasurement
    {
        #region Enumerations
        /// <summary>
        /// Values count up from zero in declaration order, so ixEvmUpperLimitMcs0 is 6.
        /// </summary>
        private enum ix80211acLimits
        {
            ixCentreFrequencyToleranceLimit,
            ixSymbolClockFrequencyToleranceLimit,
            ixCentreFrequencyLeakageLimit20MHz,
            ixCentreFrequencyLeakageLimit40MHz,
            ixCentreFrequencyLeakageLimit80MHz,
            ixCentreFrequencyLeakageLimit160MHz,
            ixEvmUpperLimitMcs0,
            ixEvmUpperLimitMcs1,
            ixEvmUpperLimitMcs2,
            ixEvmUpperLimitMcs3,
            ixEvmUpperLimitMcs4,
            ixEvmUpperLimitMcs5,
            ixEvmUpperLimitMcs6,
            ixEvmUpperLimitMcs7,
            ixEvmUpperLimitMcs8,
            ixEvmUpperLimitMcs9,
        }
        #endregion
    }
}
