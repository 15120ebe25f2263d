/*
 * Wraps a WLAN OFDM EVM measurement as a small settings object that exposes only its pilot
 * tracking mode, labelled "Mode". IDataErrorInfo validation is forwarded to the measurement. Reads
 * and writes go straight to the measurement, and nothing is stored here.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.ComponentModel;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    internal class WlanOfdmEvmPilotTrackingSettings : IDataErrorInfo
    {
        #region Fields

        private WlanOfdmEvmMeasurement evmMeasurement;

        #endregion Fields

        #region Constructor

        public WlanOfdmEvmPilotTrackingSettings(WlanOfdmEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
        }

        #endregion Constructor

        #region Public Properties

        [ReNaming(DisplayedText = "Mode")]
        public WlanOfdmEvmPilotTrackingMode PilotTrackingMode
        {
            get
            {
                return evmMeasurement.PilotTrackingMode;
            }

            set
            {
                evmMeasurement.PilotTrackingMode = value;
            }
        }

        [DoNotDisplay]
        public string Error
        {
            get
            {
                // The object-level error text and the per-property error text both come from the
                // measurement cast to SegmentMeasurement.
                return ((SegmentMeasurement)evmMeasurement).Error;
            }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                return ((SegmentMeasurement)evmMeasurement)[propertyName];
            }
        }

        #endregion
    }
}
