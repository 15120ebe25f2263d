/*
 * Specializes the OFDM advanced EVM measurement: both constructors pass their arguments straight
 * to the base class, and the only change is that the spectral flatness limits come from
 * Wlan80211nSpectralFlatnessLimits.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// Aggregate EVM Advanced Measurement Results
	/// </summary>
	public class Wlan80211nAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
	{
        internal Wlan80211nAdvancedEvmMeasurement()
            : base()
		{
		}
		
		internal Wlan80211nAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
		{		
		}

        #region Overriden Properties
        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            // Read-only: the getter returns the inherited Wlan80211nSpectralFlatnessLimits value,
            // since this class stores nothing of its own.
            get { return this.Wlan80211nSpectralFlatnessLimits; }
        }
        #endregion
    }
}
