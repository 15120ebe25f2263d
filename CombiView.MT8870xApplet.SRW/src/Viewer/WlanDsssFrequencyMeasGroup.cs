/*
 * Extends the shared WLAN frequency measurement group for DSSS signals. The constructor passes
 * both segment measurements to the base, then builds spectral profile settings over the graphical
 * one and a carrier suppression measurement over the numeric one. Only the carrier suppression
 * measurement is added to the group; the settings object is reached through its property instead.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanDsssFrequencyMeasGroup : WlanFrequencyMeasGroup
    {
          #region fields
        WlanCarrierSuppressionMeas carrierSuppressionMeas;
        Wlan80211bSpectralProfileSettings bSpectralProfileSettings;
        #endregion

        #region ctor

        public WlanDsssFrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement)
            : base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement)
        {
            // The as cast gives null, not an exception, when the graphical measurement is not a
            // WlanSpectrumGraphicalMeasurement.
            bSpectralProfileSettings = new Wlan80211bSpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement);

            // Same as cast rule: a numeric measurement that is not a
            // WlanDsssSpectrumNumericMeasurement is passed on as null.
            carrierSuppressionMeas = new WlanCarrierSuppressionMeas(wlanSpectrumNumericMeasurement as WlanDsssSpectrumNumericMeasurement);
            this.Add(carrierSuppressionMeas);
        }
        #endregion

        #region properties
        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public Wlan80211bSpectralProfileSettings BSpectralProfileSettings
        {
            get { return bSpectralProfileSettings; }
            set {
                bSpectralProfileSettings = value;
            }
        }
        #endregion
    }
}
