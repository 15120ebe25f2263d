/*
 * Holds the downlink channel, frequency, levels, output and modulation of a Cat-M panel, and keeps
 * them consistent with one another and with the instrument. Every setter stores its value and
 * raises change notification. When the panel's InstRendo is true, the setter then writes through
 * VisaCatM and reads back the values the instrument derives; otherwise it derives them with the
 * panel's lookup helpers. Change flags on the shared panel, such as isDlChannelChanged and
 * isDlLevelChanged, are set around these writes so that setters reached by a read-back do not
 * write again. Per-property state booleans feed SetPropertyStateColor, and InitPropertyState
 * resets them.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentDownlinkFreqLevel : BaseSegment
    {
        /// <summary>
        /// Owning panel shared by all the setters: it carries the mode flags, the change flags and
        /// the other segments that a channel change updates.
        /// </summary>
        PanelCatM _P;

        public SegmentDownlinkFreqLevel(PanelCatM p) : base("Downlink Frequency & Level")
        {
            _P = p;
        }

        int _DlChannel;
        double _DlFrequency;
        double _DlLevel, _DlLevelNB;
        OnOffSelector _DlOutput, _DlModulation;

        /// <summary>
        /// Plain state fields, one per property, that SetPropertyStateColor passes on for coloring;
        /// InitPropertyState sets them all back to true.
        /// </summary>
        public bool DlChannelState= true;
        public bool DlFrequencyState= true;
        public bool DlLevelState= true;
        public bool DlLevelNBState= true;
        public bool DlModulationState= true;
        public bool DlOutputState= true;
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int DlChannel
        {
            get
            {
                return _DlChannel;
            }

            set
            {
                // Negative channels are ignored without notification, and the previous value is
                // kept.
                if (value >= 0)
                {
                    _DlChannel = value;

                    // While FlgRendo is false the value is only stored and shown, with no
                    // instrument call.
                    if (!_P.FlgRendo)
                    {
                        OnPropertyChanged(() => DlChannel);
                        return;      //during initialization do nothing
                    }
                    if (_P.InstRendo)
                    {
                        // When a band or uplink channel change is already under way, this setter
                        // was reached through that change. Only the downlink frequency is
                        // refreshed from the instrument, and no channel is sent back.
                        if (_P.isBandChanged || _P.isUlChannelChanged)
                        {
                            // The instrument reports hertz; dividing by 1,000,000 gives megahertz,
                            // e.g. 2140000000 becomes 2140.
                            _P.SegDownlinkFreqLevel.DlFrequency = VisaCatM.GetDlFrequency().ToDouble() / 1000000;       // MHz changed
                            OnPropertyChanged(() => DlChannel);
                            return;
                        }
                        // Set before the write so that the DlFrequency setter, called by the
                        // read-back below, skips its own instrument write.
                        _P.isDlChannelChanged = true;
                        VisaCatM.SetDlChannel(_P);
                        // Band, uplink channel and frequency are read back because the instrument
                        // derives them from the new downlink channel.
                        _P.SegBand.OperationBand = VisaCatM.GetOpeBand().ToInt();
                        _P.SegUplinkFreqLevel.UlChannel = VisaCatM.GetUlChannel().ToInt();
                        _P.SegDownlinkFreqLevel.DlFrequency = VisaCatM.GetDlFrequency().ToDouble() / 1000000;       // MHz changed

                        _P.isDlChannelChanged = false;
                        OnPropertyChanged(() => DlChannel);
                    }
                    else        //from parameter file
                    {
                        bool status = true;
                        double DlFreqFrom = 0;
                        double DlFreqTo = 0;
                        int OpeBand = 0;
                        double DlFreq = 0;
                        int ULCHNO = 0;

                        // Notification happens before the lookup, so the new channel is shown even
                        // when one of the returns below is taken.
                        OnPropertyChanged(() => DlChannel);     // required set DlChannel
                        // Looks up the band range, operating band and paired uplink channel for
                        // this channel. On failure the band falls back to 0 and DlFreq stays 0, so
                        // the frequency is not changed.
                        status = _P.GetDlChToBandData(_DlChannel, out DlFreqFrom, out DlFreqTo, out OpeBand, out ULCHNO);
                        if (!status) OpeBand = 0;
                        else
                        {
                            // If the paired uplink channel equals the downlink channel, nothing
                            // else is updated.
                            if (_DlChannel == ULCHNO)                           // Duplex mismatch?
                            {
                                return;
                            }
                            else
                                status = _P.GetDlFreq(OpeBand, _DlChannel, DlFreqFrom, DlFreqTo, out DlFreq);
                            if (!status) return;

                        }

                        // Same case as in the instrument branch: only the frequency is refreshed,
                        // and only when a positive value was computed.
                        if (_P.isBandChanged || _P.isUlChannelChanged)
                        {
                            if (DlFreq > 0) DlFrequency = DlFreq;       // MHz changed
                            return;
                        }
                        _P.isDlChannelChanged = true;
                        // A failed lookup leaves OpeBand at 0, so this branch runs then as well
                        // and band 0 is written.
                        if (OpeBand >= 0)
                        {
                            _P.SetSegGenOpeBand(OpeBand);
                            if (DlFreq > 0) DlFrequency = DlFreq;       // MHz changed
                            if (ULCHNO >= 0) _P.SetUlCh(ULCHNO);
                        }

                        _P.isDlChannelChanged = false;
                    }
                }
            }
        }

        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1)]
        public double DlFrequency
        {
            get
            {
                return _DlFrequency;
            }

            set
            {
                // Equal values are ignored, so assigning the same frequency again raises no
                // notification and sends nothing.
                if (_DlFrequency != value)
                {
                    _DlFrequency = value;
                    OnPropertyChanged(() => DlFrequency);
                    if (_P.InstRendo)
                    {
                        // While a channel or band change is in progress, the frequency is being
                        // written from a read-back, so it is not sent to the instrument again.
                        if (!_P.isDlChannelChanged && !_P.isUlChannelChanged && !_P.isBandChanged)       // when Dl ch&UL ch is changing, Dl frequency shows bad value
                            VisaCatM.SetDlFrequency(_P);
                    }
                }
            }
        }

        [ReNaming(DisplayedText = "Level(dBm)")]
        [NumericEntry(1, 1)]
        public double DlLevel
        {
            get
            {
                return _DlLevel;
            }

            set
            {
                if (_DlLevel != value)
                {
                    _DlLevel = value;
                    OnPropertyChanged(() => DlLevel);

                    if (_P.InstRendo)
                    {
                        // isDlLevelNbChanged is true when this assignment comes from the DlLevelNB
                        // setter's read-back; writing again would bounce between the two setters.
                        if (!_P.isDlLevelNbChanged)
                        {
                            // During a bandwidth change only the value and its notification are
                            // kept; DlLevelNB is not updated.
                            if (_P.isBandwidthChanged) return;
                            _P.isDlLevelChanged = true;
                            VisaCatM.SetDlLevel(_P);
                            // The read-back enters the DlLevelNB setter, which sees
                            // isDlLevelChanged and does not write to the instrument.
                            DlLevelNB = VisaCatM.GetDlLevelNB().ToDouble();
                            _P.isDlLevelChanged = false;
                        }
                    }
                    else                                // from setting file require setting DlLevel_NB
                    {
                        if (!_P.isDlLevelNbChanged)
                        {
                            if (_P.isBandwidthChanged) return;
                            _P.isDlLevelChanged = true;
                            // The per-bandwidth level is computed from this level and the current
                            // channel bandwidth instead of being read from an instrument.
                            double level = DlLevel;
                            double valueNb;
                            string Bandwidth;
                            _P.GetSegGenChBandwidth(out Bandwidth);
                            _P.GetLevelToLevelNb(level, Bandwidth, out valueNb);
                            DlLevelNB = valueNb;
                            _P.isDlLevelChanged = false;
                        }
                    }
                }
            }
        }

        [ReNaming(DisplayedText = "Level(dBm/1.4MHz)")]
        [NumericEntry(1, 1)]
        public double DlLevelNB
        {
            get
            {
                return _DlLevelNB;
            }

            set
            {
                if (_DlLevelNB != value)
                {
                    _DlLevelNB = value;
                    OnPropertyChanged(() => DlLevelNB);

                    // Mirror of DlLevel with the two flags swapped, so each setter updates the
                    // other only once.
                    if (_P.InstRendo)
                    {
                        if (!_P.isDlLevelChanged)
                        {
                            _P.isDlLevelNbChanged = true;
                            VisaCatM.SetDlLevelNB(_P);
                            DlLevel = VisaCatM.GetDlLevel().ToDouble();
                            _P.isDlLevelNbChanged = false;
                        }
                    }
                    else                                // from setting file
                    {
                        if (!_P.isDlLevelChanged)
                        {
                            _P.isDlLevelNbChanged = true;
                            double valueNb;
                            double levelNb = DlLevelNB;
                            string Bandwidth;
                            _P.GetSegGenChBandwidth(out Bandwidth);
                            // Converts back from the per-bandwidth level using the current channel
                            // bandwidth.
                            _P.GetLevelNbToLevel(levelNb, Bandwidth, out valueNb);
                            DlLevel = valueNb;
                            _P.isDlLevelNbChanged = false;
                        }
                    }
                }
            }
        }

        [ReNaming(DisplayedText = "Output")]
        public OnOffSelector DlOutput
        {
            get
            {
                return _DlOutput;
            }

            set
            {
                if (_DlOutput != value)
                {
                    _DlOutput = value;
                    OnPropertyChanged(() => DlOutput);       // not displayed
                    // Sent to the instrument only when InstRendo is true; otherwise the value is
                    // just stored.
                    if (_P.InstRendo)
                        VisaCatM.SetDlOutput(_P);
                }
            }
        }


        [ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector DlModulation
        {
            get
            {
                return _DlModulation;
            }

            set
            {
                if (_DlModulation != value)
                {
                    _DlModulation = value;
                    OnPropertyChanged(() => DlModulation);     // not displayed
                    if (_P.InstRendo)
                        VisaCatM.SetDlModulation(_P);
                }
            }
        }
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => DlChannel, DlChannelState);
            SetPropertyStateColor(() => DlFrequency, DlFrequencyState);
            SetPropertyStateColor(() => DlLevel, DlLevelState);
            SetPropertyStateColor(() => DlLevelNB, DlLevelNBState);
            SetPropertyStateColor(() => DlOutput, DlOutputState);
            SetPropertyStateColor(() => DlModulation, DlModulationState);
        }
        public override void InitPropertyState()
        {
            DlChannelState = true;
            DlFrequencyState = true;
            DlLevelState = true;
            DlLevelNBState = true;
            DlOutputState = true;
            DlModulationState = true;
        }
        public void LoadSettings()
        {
        }

        /// <summary>
        /// Each assignment goes through its setter, so with FlgRendo and InstRendo set the values
        /// are also written back. The DlChannel setter already refreshes the frequency, and the
        /// DlLevel setter already refreshes DlLevelNB. When the read values agree, the later
        /// assignments of those two are dropped by the equality checks.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // Read from the connected instrument and set values
            DlChannel = VisaCatM.GetDlChannel().ToInt();

            DlFrequency = VisaCatM.GetDlFrequency().ToDouble() / 1000000;

            DlLevel = VisaCatM.GetDlLevel().ToDouble();

            DlLevelNB = VisaCatM.GetDlLevelNB().ToDouble();


            DlOutput = VisaCatM.GetDlOutput();

            DlModulation = VisaCatM.GetDlModulation();
        }
    }
}
