/*
 * Specialises the WLAN output power group for 802.11p. The base receives the transmit power, power
 * profile and CCDF measurements, with null in its second and third positions. This class adds
 * transmit power settings built from the transmit power measurement.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// 802.11p output power measurements, with the transmit power settings (power class).
    /// </summary>
    public class Wlan80211pOutputPowerMeasGroup : WlanOutputPowerMeasGroup
    {
        private Wlan80211pTransmitPowerSettings transmitPowerSettings;

        public Wlan80211pOutputPowerMeasGroup(ISegmentMeasurement wlanTransmitPowerMeasurement, ISegmentMeasurement wlanPowerProfileGraphicalMeasurement, ISegmentMeasurement wlanCcdfMeasurement)
            : base(wlanTransmitPowerMeasurement, null, null, wlanPowerProfileGraphicalMeasurement, wlanCcdfMeasurement)
        {
            // If the transmit power input is of another type, the settings receive null.
            this.transmitPowerSettings = new Wlan80211pTransmitPowerSettings(wlanTransmitPowerMeasurement as WlanTransmitPowerMeasurement);
        }

        [ReNaming(DisplayedText = "Transmit Power Settings")]
        public Wlan80211pTransmitPowerSettings TransmitPowerSettings
        {
            get { return this.transmitPowerSettings; }
        }
    }
}
