namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// Class for handling Peak Output Power measurements. 
    /// </summary>
    public class WlanOfdmAutoIdentifyOutputPowerMeasGroup : WlanOutputPowerMeasGroup
    {
        /// <summary>
        /// Field for storing the Transmit Power Measurement Group's Transmit Power Settings
        /// </summary>
        private WlanOfdmAutoIdentifyTransmitPowerSettings transmitPowerSettings;

        /// <summary>
        /// Field for storing whether or not to display the Transmit Power Measurement group's Transmit Power Settings
        /// </summary>
        private bool transmitPowerSettingsIsHidden;

        /// <summary>
        /// Initializes a new instance of the WlanOfdmAutoIdentifyOutputPowerMeasGroup class.
        /// </summary>
        /// <param name="wlanTransmitPowerMeasurement">Wlan Transmit Power Measurement plugin</param>
        /// <param name="wlanPowerProfileGraphicalMeasurement">Wlan Power Profile Graphical Measurment plugin</param>
        /// <param name="wlanCcdfMeasurement">Wlan CCDF Measurement plugin</param>
        /// <param name="options">The applet options.</param>
        public WlanOfdmAutoIdentifyOutputPowerMeasGroup(ISegmentMeasurement wlanTransmitPowerMeasurement, ISegmentMeasurement wlanPowerProfileGraphicalMeasurement, ISegmentMeasurement wlanCcdfMeasurement, Mt8870xOptions options)
            : base(wlanTransmitPowerMeasurement, null, null, wlanPowerProfileGraphicalMeasurement, wlanCcdfMeasurement)
        {
            // If the measurement is not a WlanTransmitPowerMeasurement, the cast yields null and
            // the settings object is built with null.
            this.transmitPowerSettings = new WlanOfdmAutoIdentifyTransmitPowerSettings(wlanTransmitPowerMeasurement as WlanTransmitPowerMeasurement);
            // The transmit power settings are hidden unless the 802.11p Tx measurements option is
            // enabled.
            this.TransmitPoweSettings_IsHidden_ = !options.Wlan80211pTxMeasurementsOptionOn;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the transmit power settings option should be hidden
        /// </summary>
        [DoNotDisplay]
        public bool TransmitPoweSettings_IsHidden_
        {
            get { return this.transmitPowerSettingsIsHidden; }
            private set
            {
                this.transmitPowerSettingsIsHidden = value;
                // Change notification is raised so bound views update when the hidden state is
                // set.
                this.OnPropertyChanged(() => this.TransmitPoweSettings_IsHidden_);
            }
        }

        /// <summary>
        /// Gets or sets the Transmit Power Settings object of the Transmit Power
        /// Measurment group.
        /// </summary>
        [ReNaming(DisplayedText = "Transmit Power Settings")]
        public WlanOfdmAutoIdentifyTransmitPowerSettings TransmitPoweSettings
        {
            // Read-only: the settings object is created once in the constructor and never
            // replaced.
            get { return this.transmitPowerSettings; }
        }
    }
}
