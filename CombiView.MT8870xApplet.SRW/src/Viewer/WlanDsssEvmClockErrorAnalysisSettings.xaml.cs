/*
 * Exposes a WlanDsssEvmMeasurement's chip clock analysis length as an editable property and
 * forwards IDataErrorInfo queries to that measurement viewed as a SegmentMeasurement, so reads,
 * writes and validation all act on the wrapped measurement.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.ComponentModel;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    public class WlanDsssEvmClockErrorAnalysisSettings : IDataErrorInfo
    {
        public WlanDsssEvmClockErrorAnalysisSettings(WlanDsssEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
        }

        /// <summary>
        /// Gets or sets the Chip Analysis Length (N Bits)
        /// </summary>
        [NumericEntry(0, 1d, true)]
        [ReNaming(DisplayedText = "Length (Chips)")]
        public int ChipClockAnalysisLength
        {
            get
            {
                return this.evmMeasurement.ChipClockAnalysisLength;
            }

            set
            {
                // The value goes straight to the measurement with no check here; any validation
                // errors come back through the indexer below.
                this.evmMeasurement.ChipClockAnalysisLength = value;
            }
        }

        [DoNotDisplay]
        public string Error
        {
            get
            {
                return ((SegmentMeasurement)this.evmMeasurement).Error;
            }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // Because the name is passed on unchanged, a wrapper property must share its name
                // with the measurement property whose errors apply to it.
                return ((SegmentMeasurement)this.evmMeasurement)[propertyName];
            }
        }

        /// <summary>
        /// DsssEvmMeasurement object.
        /// </summary>
        private WlanDsssEvmMeasurement evmMeasurement;
    }
}
