/*
 * Viewer-side analysis for the concurrent 80+80 true-MIMO slave segment, tied to that segment type
 * by the Mapping attribute. It reuses the 80+80 slave analysis and only widens what is shown for
 * slave 1. Whenever SlaveNumber changes, settings visibility is recomputed.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{

    [Mapping(typeof(WlanConcurrent80_80TMimoSlaveSegment))]
    public class WlanConcurrent80_80TMimoSlaveAnalysis : Wlan80_80TMimoSlaveAnalysis
    {
        #region Constructors and Destructors

        public WlanConcurrent80_80TMimoSlaveAnalysis(WlanConcurrent80_80TMimoSlaveSegment wlanConcurrent80_80TMimoSlaveSegment)
            : base("WLAN Con 80+80 MIMO True (S)", wlanConcurrent80_80TMimoSlaveSegment)
        {
        }

        /// <summary>
        /// Returns the inherited Wlan80_80Settings under a second property name.
        /// </summary>
        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            get { return Wlan80_80Settings; }
        }

        #endregion

        #region Protected abstracts and Overriden methods

        protected override void ConfigureSettingsToDisplay()
        {
            base.ConfigureSettingsToDisplay();

            // The base runs first, so for slave 1 these two settings end up shown whatever the
            // base set. Other slave numbers keep the base's choice.
            if (SlaveNumber == 1)
            {
                Wlan80_80Settings.ChannelOFDMSettings_BorderLess__IsHidden_ = false;
                CapturePacketSegmentSettings.FrequencyMHz_IsHidden_ = false;
            }
        }

        protected override void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            base.PropertyChangedHandler(sender, e);
            if (e.PropertyName == "SlaveNumber")
                ConfigureSettingsToDisplay();
        }

        protected override void ConfigureEventHandlers()
        {
            base.ConfigureEventHandlers();

        }
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();
        }
        #endregion
    }
}
