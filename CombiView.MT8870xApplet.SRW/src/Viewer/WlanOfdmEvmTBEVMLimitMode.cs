using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.ComponentModel;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Wlan OFDM specific class which presents the TB EVM limit mode of the EVM measurement.
    /// </summary>
    internal class WlanOfdmEvmTBEVMLimitMode : IDataErrorInfo
    {
        /// <summary>
        /// The limit mode and all validation are delegated to this measurement; this wrapper keeps
        /// no copy of the value.
        /// </summary>
        private WlanOfdmEvmMeasurement evmMeasurement;
        Wlan80211axEvmLimitsMode Default_EvmLimitsMode;
        private WlanOfdmEvmMeasurement evmLimitsMode;
        private bool evmLimitsModeUpdated;

        public WlanOfdmEvmTBEVMLimitMode(WlanOfdmEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
        }

        /// <summary>
        /// gets or sets the Tb Evm 80211ax limit mode
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Mode")]
        public Wlan80211axEvmLimitsMode TBEVMLimitMode
        {
            get
            {
                return evmMeasurement.TBEVMLimitMode;
            }
            set
            {
                // Writes straight through to the measurement, so a change is seen by every view
                // bound to it.
                evmMeasurement.TBEVMLimitMode = value;
            }
        }

        /// <summary>
        /// gets the error
        /// </summary>
        [DoNotDisplay]
        public string Error { get { return this.evmMeasurement.Error; } }

        /// <summary>
        /// Gets the validation Error occuring in the given string.
        /// </summary>
        /// <param name="propertyName">Name of the property which is validated for the error.</param>
        /// <returns>Error if any present, else empty.</returns>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // Forwards any property name to the measurement; names this wrapper does not
                // expose are still looked up there.
                return this.evmMeasurement[propertyName];
            }
        }
    }
}
