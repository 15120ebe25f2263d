/*
 * Builds the "Display Results Settings" section from three toggle items (TX-FM, TX-Audio(Analog),
 * TX-Audio(Digital)), each enabled at start. Every item's PropertyChanged is routed to one
 * handler. It maps the item's display name to the matching redraw method on the owning
 * PanelFmAudio and passes the item's current Enabled state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    internal class SegmentDisplayResultsSettingsGroup : BaseSegment
    {
        /// <summary>
        /// Display name definition area for DisplayResultsSettings
        /// </summary>
        private const string DISPLAY_NAME_TX_FM = "TX-FM";
        private const string DISPLAY_NAME_TX_AUDIO_ANALOG = "TX-Audio(Analog)";
        private const string DISPLAY_NAME_TX_AUDIO_DIGITAL = "TX-Audio(Digital)";

        private PanelFmAudio _p;

        public SegmentDisplayResultsSettingsGroup(PanelFmAudio p)
            : base("Display Results Settings")
        {
            _p = p;
            // These names are both the item names and the keys the handler compares against, so
            // renaming one here also requires changing the handler.
            List<string> names = new List<string>() { DISPLAY_NAME_TX_FM, DISPLAY_NAME_TX_AUDIO_ANALOG, DISPLAY_NAME_TX_AUDIO_DIGITAL };

            foreach (string name in names)
            {
                SegmentDisplayResultsSettingsItem m = new SegmentDisplayResultsSettingsItem(name, true);
                m.PropertyChanged += new PropertyChangedEventHandler(SegmentDisplayResultsSettings_PropertyChanged);
                base.Add(m);
            }
        }

        /// <summary>
        /// Fires on any property change of an item, not only Enabled, and each time passes the
        /// current Enabled value to the panel. Senders that are not items, or whose names match
        /// none of the three, are ignored.
        /// </summary>
        private void SegmentDisplayResultsSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SegmentDisplayResultsSettingsItem m = sender as SegmentDisplayResultsSettingsItem;
            if (m != null)
            {
                if (m.Name.Equals(DISPLAY_NAME_TX_FM))
                {
                    _p.RedrawTxFm(m.Enabled);
                }
                else if (m.Name.Equals(DISPLAY_NAME_TX_AUDIO_ANALOG))
                {
                    _p.RedrawTxAudioAnalog(m.Enabled);
                }
                else if (m.Name.Equals(DISPLAY_NAME_TX_AUDIO_DIGITAL))
                {
                    _p.RedrawTxAudioDigital(m.Enabled);
                }
            }
        }
    }

    /// <summary>
    /// Holds a single on/off setting without gates or limits. Its Enabled value is what the group
    /// forwards to the panel.
    /// </summary>
    internal class SegmentDisplayResultsSettingsItem : Rendalor.SELNOVAN.CombiView.UI.Measurement
    {
        public SegmentDisplayResultsSettingsItem(string name, bool enable)
            : base(name)
        {
            this.HasGates = false;
            this.HasLimits = false;
            this.Enabled = enable;
        }
    }
}
