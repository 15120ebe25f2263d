namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Holds the settings that apply to the AC Spectral Flatness Group (limits primarily).
    /// </summary>
    public class Wlan80211acFrequencyMeasGroup : WlanFrequencyMeasGroup
    {
        /// <summary>
        /// The AC frequency measurement settings.
        /// </summary>
        private Wlan80211acSpectralProfileSettings wlan80211acSpectralProfileSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211acFrequencyMeasGroup"/> class with the specified settings.
        /// </summary>
        /// <param name="wlanSpectrumNumericMeasurement">The numeric measurement settings for the group.</param>
        /// <param name="wlanSpectrumGraphicalMeasurement">The graphical measurement settings for the group.</param>
        public Wlan80211acFrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement)
            : base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement)
        {
            // The "as" cast yields null when the graphical measurement is not a
            // WlanSpectrumGraphicalMeasurement, and that null is passed straight to the settings
            // constructor.
            this.wlan80211acSpectralProfileSettings = new Wlan80211acSpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement);
        }

        /// <summary>
        /// Gets or sets the settings that effect the display of amplitude data.
        /// </summary>
        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public Wlan80211acSpectralProfileSettings AcSpectralProfileSettings
        {
            // This getter returns the AC settings created in the constructor unless the setter has
            // replaced them. The ReNaming attribute supplies the displayed label.
            get
            {
                return this.wlan80211acSpectralProfileSettings;
            }

            // Replacing this object does not change the graphical measurement it was built from.
            set
            {
                this.wlan80211acSpectralProfileSettings = value;
            }
        }
    }
}
