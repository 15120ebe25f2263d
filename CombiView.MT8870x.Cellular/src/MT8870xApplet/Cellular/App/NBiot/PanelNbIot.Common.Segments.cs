/*
 * Holds the uplink channel, frequency in MHz and level in dBm for a PanelNBiot, which it uses for
 * all band and frequency calculations. Setting UlChannel asks the panel for band data, stores the
 * band back on the panel, and, when the panel's FlgRendo is set and the band is positive,
 * recomputes UlFrequency and pushes a derived DL channel and frequency to the panel. A handler
 * that AddPropertyChangedHandler subscribes recomputes UlFrequency when a "Frequency Offset"
 * change arrives in applet mode. LoadInstrumentInfo reads all three values from VisaNBiot.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentUplinkFreqLevel : BaseSegment
    {
        /// <summary>
        /// Set once in the constructor. The UlChannel setter and the handler call it without a null
        /// check, so it must be non-null before either runs.
        /// </summary>
        private PanelNBiot _P;

        public SegmentUplinkFreqLevel(PanelNBiot p)
            : base("Uplink Frequency & Level")
        {
            _P = p;
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice makes the handler run twice per
        /// event.
        /// </summary>
        public void AddPropertyChangedHandler()
        {
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNbIot_PropertyChanged);
        }

        private void PanelVisaNbIot_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Outside applet mode the handler does nothing.
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            if (e.PropertyName == "Frequency Offset")
            {
                int nOpeBand = 0;
                _P.GetSegGenOpeBand(out nOpeBand);
                // A band of 0 or less skips the recalculation, and UlFrequency keeps its previous
                // value.
                if (nOpeBand > 0)
                {
                    double nF_Offset;
                    double nDiv;
                    double dUlFreq;
                    int nT_nA;
                    int nDlWork;

                    // Only the offset and divisor are used here; the last two outputs are
                    // discarded.
                    _P.GetUlChToBandData(UlChannel, out nF_Offset, out nDiv, out nT_nA, out nDlWork);
                    _P.GetUlFreq(nOpeBand, UlChannel, nF_Offset, nDiv, out dUlFreq);
                    UlFrequency = dUlFreq;
                }
            }

        }

        private int _UlChannel = 0;
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int UlChannel
        {
            get
            {
                return _UlChannel;
            }
            set
            {
                double nF_Offset;
                double nDiv;
                int nDlOpeBand;
                double dUlFreq;
                double dDlFreq;
                int nT;
                int nDlWork;

                // An unchanged channel skips everything below, including the band lookup and the
                // write of the band to the panel.
                if (_UlChannel != value)
                {
                    _UlChannel = value;
                    OnPropertyChanged(() => UlChannel);

                    // The fourth output is used as the operating band and the fifth, nDlWork, as
                    // the DL channel that goes with this UL channel.
                    _P.GetUlChToBandData(_UlChannel, out nF_Offset, out nDiv, out nDlOpeBand, out nDlWork);
                    // The band is stored on the panel even when FlgRendo is false or the band is
                    // 0, so the handler's GetSegGenOpeBand later sees the band for the latest
                    // channel.
                    _P.SetSegGenOpeBand(nDlOpeBand);
                    if (_P.FlgRendo)
                    {
                        if (nDlOpeBand > 0)
                        {
                            _P.GetUlFreq(nDlOpeBand, _UlChannel, nF_Offset, nDiv, out dUlFreq);
                            // Goes through the UlFrequency setter, so a changed frequency raises
                            // its own notification.
                            UlFrequency = dUlFreq;
                            // The offset, divisor and band variables are reused and overwritten
                            // here with DL-side data for nDlWork before the DL frequency is
                            // computed.
                            _P.GetDlChToBandData(nDlWork, out nF_Offset, out nDiv, out nDlOpeBand, out nT);
                            _P.GetDlFreq(nDlOpeBand, nDlWork, nF_Offset, nDiv, out dDlFreq);
                            _P.SetDlCh(nDlWork);
                            _P.SetDlFreq(dDlFreq);
                        }
                    }
                }
            }
        }

        private double _UlFrequency = 0;
        [ReNaming(DisplayedText = "Frequency(MHz)"), NumericEntry(6, 1)]
        public double UlFrequency
        {
            get
            {
                return _UlFrequency;
            }
            set
            {
                if (_UlFrequency != value)
                {
                    _UlFrequency = value;
                    OnPropertyChanged(() => UlFrequency);
                }
            }
        }

        private double _UlLevel = 0;
        [ReNaming(DisplayedText = "Level(dBm)")]
        public double UlLevel
        {
            get
            {
                return _UlLevel;
            }
            set
            {
                if (_UlLevel != value)
                {
                    _UlLevel = value;
                    OnPropertyChanged(() => UlLevel);
                }
            }
        }


        public bool UlChannelState = true; // used only for color coding
        public bool UlFrequencyState = true; // used only for color coding
        public bool UlLevelState = true; // used only for color coding

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => UlChannel, UlChannelState);
            this.SetPropertyStateColor(() => UlFrequency, UlFrequencyState);
            this.SetPropertyStateColor(() => UlLevel, UlLevelState);
        }
        /// <summary>
        /// Sets all three colour flags back to true; SetPropertyStateColor then shows every field
        /// in its default state until a flag is cleared again.
        /// </summary>
        public override void InitPropertyState()
        {
            UlChannelState = true;
            UlFrequencyState = true;
            UlLevelState = true;
        }
        public void LoadSettings()
        {

        }
        /// <summary>
        /// The order matters: setting UlChannel first may make its setter compute UlFrequency from
        /// band data, and the next line then overwrites it with the instrument's own value.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            UlChannel = VisaNBiot.GetUlChannel().ToInt();
            // Converts the instrument's Hz value to MHz, e.g. 1,950,000,000 Hz becomes 1950.0 MHz.
            UlFrequency = VisaNBiot.GetUlFrequency().ToDouble() / 1000000.0; //Hz to MHz
            UlLevel = VisaNBiot.GetUlLevel().ToDouble();
        }
    }
}
