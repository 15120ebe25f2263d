/*
 * Exposes the NB-IoT downlink channel, frequency, level, output and modulation as change-notifying
 * properties, each with a state flag for the base coloring call. Changing the channel drives the
 * owning panel: it looks up band data and stores the operating band on the panel. When the panel's
 * FlgRendo is set and the band is positive, it also recomputes the downlink frequency and the
 * paired uplink channel and frequency. A property-change handler recomputes the downlink frequency
 * when a "Frequency Offset" notification arrives. LoadInstrumentInfo pulls all five values from
 * the instrument.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentDownlinkFreqLevel : BaseSegment
    {
        /// <summary>
        /// This is the owning panel, which handles every band lookup, frequency calculation and
        /// uplink update. It must be non-null before DlChannel changes or the handler runs.
        /// </summary>
        PanelNBiot _P;

        public SegmentDownlinkFreqLevel(PanelNBiot p)
            : base("Downlink Frequency & Level")
        {
            _P = p;
        }

        /// <summary>
        /// Subscribes to this segment's own notifications. Calling this twice registers the handler
        /// twice, so each recalculation would run twice.
        /// </summary>
        public void AddPropertyChangedHandler()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(PanelVisaNbIot_PropertyChanged);
        }

        private void PanelVisaNbIot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When not running as an applet, the handler returns without recalculating anything.
            if (!AppletViewer.IsApplet)
                return;

            if (e.PropertyName == "Frequency Offset")
            {
                int opeBand = 0;
                _P.GetSegGenOpeBand(out opeBand);

                // A band of zero or less skips the recalculation and leaves DlFrequency as it was.
                if (opeBand > 0)
                {
                    double firstFreq = 0;
                    double offset = 0;
                    double freq = 0;
                    int pairCH = 0;
                    int arfcn = 0;
                    _P.GetDlChToBandData(this.DlChannel, out firstFreq, out offset, out pairCH, out arfcn);
                    _P.GetDlFreq(opeBand, this.DlChannel, firstFreq, offset, out freq);
                    this.DlFrequency = freq;
                }
            }
        }

        public bool DlChannelState = true;
        public bool DlFrequencyState = true;
        public bool DlLevelState = true;
        public bool DlOutputState = true;
        public bool DlModulationState = true;

        [ReNaming(DisplayedText = "Channel(CH)")]
        public int DlChannel
        {
            get { return _DlChannel; }
            set
            {
                // Because of the equality guard, assigning the current channel again raises no
                // notification and does not redo the band lookup.
                if (_DlChannel != value)
                {
                    _DlChannel = value;
                    this.OnPropertyChanged(() => this.DlChannel);

                    double firstFreq = 0;
                    double offset = 0;
                    int pairCH = 0;
                    int opeBand = 0;
                    double freq = 0;
                    double ulFreq = 0;
                    int arfcn = 0;

                    // The operating band is stored on the panel before the FlgRendo check. The
                    // panel's band therefore follows the channel even when no frequencies are
                    // recomputed.
                    _P.GetDlChToBandData(_DlChannel, out firstFreq, out offset, out opeBand, out pairCH);
                    _P.SetSegGenOpeBand(opeBand);

                    if (!_P.FlgRendo)
                        return;

                    if (opeBand > 0)
                    {
                        _P.GetDlFreq(opeBand, _DlChannel, firstFreq, offset, out freq);
                        this.DlFrequency = freq;

                        // The paired uplink channel from the downlink lookup feeds a second lookup
                        // for uplink band data. Its results overwrite the downlink values held in
                        // firstFreq, offset and opeBand.
                        _P.GetUlChToBandData(pairCH, out firstFreq, out offset, out opeBand, out arfcn);
                        _P.GetUlFreq(opeBand, pairCH, firstFreq, offset, out ulFreq);

                        // Only the panel's uplink channel and frequency are updated here, because
                        // this segment keeps no uplink values.
                        _P.SetUlCh(pairCH);
                        _P.SetUlFreq(ulFreq);
                    }
                }
            }
        }
        int _DlChannel = 0;

        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1.0)]
        public double DlFrequency
        {
            get { return _DlFrequency; }
            set
            {
                if (_DlFrequency != value)
                {
                    _DlFrequency = value;
                    this.OnPropertyChanged(() => this.DlFrequency);
                }
            }
        }
        double _DlFrequency = 0;

        [ReNaming(DisplayedText = "Level(dBm)")]
        public double DlLevel
        {
            get { return _DlLevel; }
            set
            {
                if (_DlLevel != value)
                {
                    _DlLevel = value;
                    this.OnPropertyChanged(() => this.DlLevel);
                }
            }
        }
        double _DlLevel = 0;

        [ReNaming(DisplayedText = "Output")]
        public OnOffSelector DlOutput
        {
            get { return _DlOutput; }
            set
            {
                if (_DlOutput != value)
                {
                    _DlOutput = value;
                    this.OnPropertyChanged(() => this.DlOutput);
                }
            }
        }
        private OnOffSelector _DlOutput;

        [ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector DlModulation
        {
            get { return _DlModulation; }
            set
            {
                if (_DlModulation != value)
                {
                    _DlModulation = value;
                    this.OnPropertyChanged(() => this.DlModulation);
                }
            }
        }
        private OnOffSelector _DlModulation;

        /// <summary>
        /// Passes each property with its flag to the base class, which applies the coloring. The
        /// flags are public fields, and InitPropertyState resets all five to true.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.DlChannel, this.DlChannelState);
            this.SetPropertyStateColor(() => this.DlFrequency, this.DlFrequencyState);
            this.SetPropertyStateColor(() => this.DlLevel, this.DlLevelState);
            this.SetPropertyStateColor(() => this.DlOutput, this.DlOutputState);
            this.SetPropertyStateColor(() => this.DlModulation, this.DlModulationState);
        }

        public override void InitPropertyState()
        {
            this.DlChannelState = true;
            this.DlFrequencyState = true;
            this.DlLevelState = true;
            this.DlOutputState = true;
            this.DlModulationState = true;
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            this.DlChannel = VisaNBiot.GetDlChannel().ToInt();
            // The instrument value is divided by one million to show MHz, so 2140000000 becomes
            // 2140. Setting DlChannel first may recompute DlFrequency, and this line then replaces
            // that result with the instrument's own value.
            this.DlFrequency = VisaNBiot.GetDlFrequency().ToDouble() / 1000000;
            this.DlLevel = VisaNBiot.GetDlLevel().ToDouble();
            this.DlOutput = VisaNBiot.GetDlOutput();
            this.DlModulation = VisaNBiot.GetDlModulation();
        }
    }
}
