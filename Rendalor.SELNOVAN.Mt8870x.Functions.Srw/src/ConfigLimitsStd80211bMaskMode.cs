/*
 * Ties a named ConfigLimitsStd entry, fixed to WLan_B and TwentyMHz, to one DSSS spectral profile
 * mask mode that is set at construction and exposed read-only.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class ConfigLimitsStd80211bMaskMode : ConfigLimitsStd
    {
        #region Fields 
        WlanDsssSpectralProfileMaskMode maskMode;
        #endregion

        #region Constructor
        public ConfigLimitsStd80211bMaskMode(string name, WlanDsssSpectralProfileMaskMode maskMode)
            : base(name, WirelessStandard.WLan_B, LimitBandwidth.TwentyMHz)
        {
            this.maskMode = maskMode;
        }
        #endregion

        #region Properties
        public WlanDsssSpectralProfileMaskMode MaskMode { get { return maskMode; } }
        #endregion
    }
}
