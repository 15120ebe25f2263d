/*
 * Wraps a WLAN transmit power measurement so that only its 802.11p power class is shown as a
 * display setting. Reads and writes go straight to the measurement.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmAutoIdentifyTransmitPowerSettings
    {
        private WlanTransmitPowerMeasurement txPowerMeasurement;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmAutoIdentifyTransmitPowerSettings"/> class.
        /// </summary>
        public WlanOfdmAutoIdentifyTransmitPowerSettings(WlanTransmitPowerMeasurement transmitPowerMeasurement)
        {
            // Keeps the reference to the caller's measurement. A null argument is accepted here
            // and only fails when PowerClass is read or written.
            txPowerMeasurement = transmitPowerMeasurement;
        }

        /// <summary>
        /// 802.11p Power Class
        /// </summary>
        [ReNaming(DisplayedText="802.11p Power Class")]
        public Wlan80211pPowerClass PowerClass
        {
            get { return txPowerMeasurement.PowerClass; }
            set { txPowerMeasurement.PowerClass = value; }
        }
 
    }
}
