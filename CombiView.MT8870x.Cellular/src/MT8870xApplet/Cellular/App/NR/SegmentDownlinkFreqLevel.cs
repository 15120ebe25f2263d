/*
 * Holds the NR downlink channel, frequency, level, output and modulation values for one panel
 * section. Each setter raises a property-change notification. When the panel's InstRendo flag is
 * set, it also pushes the new value to the instrument through VisaNR. Setting the channel can
 * derive a band, a frequency and an uplink channel through PanelNR helpers. The panel's
 * isDlChannelChanged, isUlChannelChanged and isBandChanged flags keep those cascaded updates from
 * sending their own frequency writes. LoadInstrumentInfo reads all five values back through the
 * same setters.
 */
using Rendalor.SELNOVAN.CombiView.UI;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentDownlinkFreqLevel : BaseSegment
    {
        private PanelNR _P;

        public SegmentDownlinkFreqLevel(PanelNR p)
            : base("Downlink Frequency & Level")
        {
            _P = p;
        }

        private int _DlChannel;

        [ReNaming( DisplayedText = "Channel(CH)" )]
        public int DlChannel
        {
            get { return _DlChannel; }
            set
            {
                // Zero and negative channels are dropped without storing or notifying anything.
                if (value > 0)
                {
                    _DlChannel = value;

                    // Without FlgRendo only the raw channel is stored; no band or frequency is
                    // derived from it.
                    if (!_P.FlgRendo)
                    {
                        OnPropertyChanged(() => DlChannel);
                        return;
                    }

                    bool flg = true;
                    double min_f = 0;
                    double max_f = 0;
                    int band = 0;
                    double dl_frequency = 0;
                    int up_ch = 0;

                    // The notification is raised before the derivation, so the new channel shows
                    // even when a lookup below fails and returns early.
                    OnPropertyChanged(() => DlChannel);

                    band = _P.SegBand.OperationBand;
                    // If the current operation band rejects this channel, or a band change is in
                    // progress, the band is looked up from the channel itself; when that lookup
                    // fails the current band is used again.
                    if (!_P.CheckBandToDlChannel(_P.SegBand.OperationBand, _DlChannel, out up_ch) || _P.isBandChanged)
                    {
                        flg = _P.GetDlChToBandData(_DlChannel, out min_f, out max_f, out band, out up_ch);
                        if (!flg) band = _P.SegBand.OperationBand;
                        flg = _P.GetDlFreq(band, _DlChannel, min_f, max_f, out dl_frequency);
                        if (!flg)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In this branch min_f and max_f are still 0 when passed to GetDlFreq.
                        flg = _P.GetDlFreq(band, _DlChannel, min_f, max_f, out dl_frequency);
                        if (!flg)
                        {
                            return;
                        }
                    }
                    // While a band or uplink channel change is in progress, only the frequency
                    // follows; band and uplink channel are not touched again.
                    if (_P.isBandChanged || _P.isUlChannelChanged)
                    {
                        if (dl_frequency > 0) DlFrequency = dl_frequency;
                    }
                    else
                    {
                        // The flag stays raised while band, frequency and uplink channel cascade,
                        // so the DlFrequency setter skips its own instrument write; it is lowered
                        // again afterwards.
                        _P.isDlChannelChanged = true;
                        if (band > 0)
                        {
                            _P.SetSegGenOpeBand(band);
                            if (dl_frequency > 0) DlFrequency = dl_frequency;
                            // up_ch comes from whichever lookup ran above; 0 leaves the uplink
                            // channel as it is.
                            if (up_ch > 0) _P.SetUlCh(up_ch);
                        }
                        _P.isDlChannelChanged = false;
                    }
                }
            }
        }

        private double _DlFrequency;

        [NumericEntry( 6, 1.0 )]
        [ReNaming( DisplayedText = "Frequency(MHz)" )]
        public double DlFrequency
        {
            get { return _DlFrequency; }
            set
            {
                // Equal values are ignored, so reassigning the same frequency neither notifies nor
                // writes to the instrument.
                if (_DlFrequency != value)
                {
                    _DlFrequency = value;
                    OnPropertyChanged(() => DlFrequency);

                    // Only a frequency set directly, outside any channel or band cascade, is sent
                    // to the instrument.
                    if (_P.InstRendo
                    && !_P.isDlChannelChanged
                    && !_P.isUlChannelChanged
                    && !_P.isBandChanged)
                    {
                        VisaNR.SetDlFrequency(_P);
                    }
                }
            }
        }

        private double _DlLevel;

        [NumericEntry( 1, 1.0 )]
        [ReNaming( DisplayedText = "Level(dBm)" )]
        public double DlLevel
        {
            get { return _DlLevel; }
            set
            {
                if (_DlLevel != value)
                {
                    _DlLevel = value;
                    OnPropertyChanged(() => DlLevel);
                    if (_P.InstRendo) { VisaNR.SetDlLevel(_P); }
                }
            }
        }

        private OnOffSelector _DlOutput;
        [ReNaming( DisplayedText = "Output" )]
        public OnOffSelector DlOutput
        {
            get { return _DlOutput; }
            set
            {
                if (_DlOutput != value)
                {
                    _DlOutput = value;
                    OnPropertyChanged(() => DlOutput);
                    if (_P.InstRendo) { VisaNR.SetDlOutput(_P); }
                }
            }
        }

        private OnOffSelector _DlModulation;
        [ReNaming( DisplayedText = "Modulation" )]
        public OnOffSelector DlModulation
        {
            get { return _DlModulation; }
            set
            {
                if (_DlModulation != value)
                {
                    _DlModulation = value;
                    OnPropertyChanged(() => DlModulation);
                    if (_P.InstRendo) { VisaNR.SetDlModulation(_P); }
                }
            }
        }

        /// <summary>
        /// Per-property flags that SetPropertyStateColor applies to the display; InitPropertyState
        /// resets all five to true.
        /// </summary>
        public bool DlChannelState = true;
        public bool DlFrequencyState = true;
        public bool DlLevelState = true;
        public bool DlOutputState = true;
        public bool DlModulationState = true;

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => DlChannel, DlChannelState);
            this.SetPropertyStateColor(() => DlFrequency, DlFrequencyState);
            this.SetPropertyStateColor(() => DlLevel, DlLevelState);
            this.SetPropertyStateColor(() => DlOutput, DlOutputState);
            this.SetPropertyStateColor(() => DlModulation, DlModulationState);
        }
        public override void InitPropertyState()
        {
            DlChannelState = true;
            DlFrequencyState = true;
            DlLevelState = true;
            DlOutputState = true;
            DlModulationState = true;
        }
        public void LoadSettings()
        {
        }
        public void LoadInstrumentInfo()
        {
            // The channel is set first, so any frequency it derives is then overwritten by the
            // frequency read from the instrument.
            DlChannel = VisaNR.GetDlChannel().ToInt();
            // The instrument value is divided down to MHz to match the display unit, e.g.
            // 3500000000 becomes 3500.
            DlFrequency = VisaNR.GetDlFrequency().ToDouble() / 1000000;
            DlLevel = VisaNR.GetDlLevel().ToDouble();
            DlOutput = VisaNR.GetDlOutput();
            DlModulation = VisaNR.GetDlModulation();
        }
    }
}
