/*
 * Exposes the frequency correction mode of an OFDM EVM measurement as a display setting. It
 * reports validation through IDataErrorInfo by delegating both the object-level Error and the
 * per-property indexer to that same measurement.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmEvmFrequencyCorrectionSettings : System.ComponentModel.IDataErrorInfo
    {
        private WlanOfdmEvmMeasurement evmMeasurement;
        public WlanOfdmEvmFrequencyCorrectionSettings(WlanOfdmEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
        }

        /// <summary>
        /// Mode
        /// </summary>
        [ReNaming(DisplayedText = "Mode")]
        public WlanOfdmEvmFreqCorrectionMode FrequencyCorrectionMode
        {
            get
            {
                return this.evmMeasurement.FrequencyCorrectionMode;
            }
            set
            {
                this.evmMeasurement.FrequencyCorrectionMode = value;
            }
        }

        /// <summary>
        /// DoNotDisplay keeps the IDataErrorInfo members out of the settings view. The indexer
        /// passes property names through unchanged, so they must match the measurement's own
        /// property names.
        /// </summary>
        [DoNotDisplay]
        public string Error { get { return this.evmMeasurement.Error; } }

        [DoNotDisplay]
        public string this[string propertyName] { get { return this.evmMeasurement[propertyName]; } }
    }
}
