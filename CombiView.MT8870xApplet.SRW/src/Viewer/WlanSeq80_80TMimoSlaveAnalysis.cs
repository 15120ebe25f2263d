using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// User interface functionality for the WLAN SEQ S MIMO True TX Segment measurement.
    /// </summary>
    [Mapping(typeof(WlanSeq80_80TMimoSlaveSegment))]
    public class WlanSeq80_80TMimoSlaveAnalysis : Wlan80_80TMimoSlaveAnalysis
    {
        /// <summary>
        /// Initializes a new instance of the WlanSeq80_80TMimoSlaveAnalysis class.
        /// </summary>
        /// <param name="wlanSeq80_80TMimoSlaveSegment">The WlanSeq80_80TMimoSlaveAnalysis segment.</param>
        public WlanSeq80_80TMimoSlaveAnalysis(WlanSeq80_80TMimoSlaveSegment wlanSeq80_80TMimoSlaveSegment)
            : base("WLAN Seq 80+80 MIMO True (S)", wlanSeq80_80TMimoSlaveSegment)
        {
        }

        /// <summary>
        /// Gets the 80+80 settings for display without a border.
        /// </summary>
        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            // The second name returns the same settings object as the base property; its suffix
            // tells the settings display to draw it without a border.
            get { return base.Wlan80_80Settings; }
        }

        /// <summary>
        /// Configure the event handlers for property changes on the settings.
        /// </summary>
        protected override void ConfigureEventHandlers()
        {
            base.ConfigureEventHandlers();
        }

        /// <summary>
        /// Remove the event handlers for property changes on the settings.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();
        }

        /// <summary>
        /// Configure the settings that will be displayed in the viewer.
        /// </summary>
        protected override void ConfigureSettingsToDisplay()
        {
            base.ConfigureSettingsToDisplay();
            // The capture IP address is hidden only when this segment is secondary, and is run
            // after the base set-up so that rule wins.
            this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = this.IsSecondary;
        }
    }
}
