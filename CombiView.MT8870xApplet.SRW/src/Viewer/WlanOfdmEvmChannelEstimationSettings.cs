/*
 * Wraps a WlanOfdmEvmMeasurement so its channel estimation mode can be edited as a single property
 * labelled "Mode", reading and writing straight through to the measurement. The IDataErrorInfo
 * members also come from the measurement, and no state is held besides the measurement reference.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    class WlanOfdmEvmChannelEstimationSettings : IDataErrorInfo
    {
        private WlanOfdmEvmMeasurement evmMeasurement;

        public WlanOfdmEvmChannelEstimationSettings(WlanOfdmEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
        }

        [CombiView.UI.ReNamingAttribute(DisplayedText="Mode")]
        public WlanOfdmEvmChannelEstimationMode ChannelEstimationMode
        {
            get { return evmMeasurement.ChannelEstimationMode; }
            set { evmMeasurement.ChannelEstimationMode = value; }
        }

        [CombiView.UI.DoNotDisplayAttribute]
        public string Error
        {
            get
            {
                return evmMeasurement.Error;
            }
        }

        [CombiView.UI.DoNotDisplayAttribute]
        public string this[string propertyName]
        {
            get
            {
                // Validation for any property name is answered by the measurement's own indexer.
                return evmMeasurement[propertyName];
            }
        }
    }
}
