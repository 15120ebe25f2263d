/*
 * Holds the NR uplink channel, frequency in MHz and level in dBm, and keeps the channel, band,
 * frequency and downlink channel consistent through the owning PanelNR. Setting UlChannel stores
 * the value. When the panel's FlgRendo is set, the setter then has the instrument convert the
 * channel (InstRendo) or converts it locally with the panel's helpers, and pushes the results into
 * the band, uplink and downlink segments. The panel's isBandChanged and isDlChannelChanged flags
 * limit this cascade to a frequency refresh while one of those changes is in progress.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    /// <summary>
    /// SegmentクラスのUplink Frequency & Levelを表すクラス
    /// </summary>
    public class SegmentUplinkFreqLevel : BaseSegment
    {
        private PanelNR _P;

        private int    _UlChannel;
        private double _UlFrequency;
        private double _UlLevel;

        public SegmentUplinkFreqLevel(PanelNR p)
            : base("Uplink Frequency & Level")
        {
            this._P = p;
        }
        /// <summary>
        /// Channel
        /// </summary>
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int UlChannel
        { 
            get { return this._UlChannel; }
            set
            {
                // Zero or negative channels are dropped: nothing is stored and no change is
                // raised.
                if (value > 0)
                {
                    _UlChannel = value;
                    // With FlgRendo off the channel is only stored and announced, and the band,
                    // frequency and downlink channel are left as they are.
                    if (_P.FlgRendo == false)
                    {
                        this.OnPropertyChanged(() => UlChannel);
                        return;
                    }
                    //Instrument Change
                    if (_P.InstRendo)
                    {
                        // While the band or downlink channel is being changed, only the uplink
                        // frequency is refreshed. The instrument reports it in Hz, so 1950000000
                        // becomes 1950 MHz.
                        if (true == _P.isBandChanged || true==_P.isDlChannelChanged)
                        {
                            _P.SegUplinkFreqLevel.UlFrequency = VisaNR.GetUlFrequency().ToDouble() / 1e6; 
                        }
                        else
                        {

                            // The flag stays raised while the channel is sent and the converted
                            // band, uplink frequency and downlink channel are read back, and is
                            // cleared afterwards.
                            _P.isUlChannelChanged = true;
                            //Inst
                            VisaNR.SetUlChannel(_P);

                            // 換算結果をUIに反映
                            _P.SegBand.OperationBand = VisaNR.GetOpeBand().ToInt();
                            _P.SegUplinkFreqLevel.UlFrequency = VisaNR.GetUlFrequency().ToDouble() / 1e6; 
                            _P.SegDownlinkFreqLevel.DlChannel = VisaNR.GetDlChannel().ToInt();
                            _P.isUlChannelChanged = false;
                        }
                        this.OnPropertyChanged(() => UlChannel);
                        return;
                    }
                    //Sim Change
                    bool bSim   = true;
                    double freq = 0;
                    double ratio= 0;
                    int ope     = 0;
                    double ulfreq = 0;
                    int uldlch = 0;

                    // The simulated path announces the change before converting, so a failed
                    // conversion below returns with the new channel already stored and shown.
                    this.OnPropertyChanged(() => UlChannel);

                    ope = _P.SegBand.OperationBand;
                    // Band data is derived from the channel when the channel does not fit the
                    // current band or a band change is in progress. If that derivation fails, the
                    // current band is used for the frequency calculation.
                    if (false == _P.CheckBandToUlChannel(_P.SegBand.OperationBand, _UlChannel, out uldlch)|| true==_P.isBandChanged)
                    {
                        // 換算処理
                        bSim = _P.GetUlChToBandData(_UlChannel,out freq,out ratio,out ope,out uldlch);
                        if (false == bSim)
                        {
                            ope = _P.SegBand.OperationBand;
                        }
                        bSim = _P.GetUlFreq(ope,_UlChannel,freq,ratio,out ulfreq);
                        if (false == bSim)
                        {
                            return;
                        }
                    }
                    else
                    {
                        bSim = _P.GetUlFreq(ope, _UlChannel, freq, ratio, out ulfreq);
                        if (false == bSim)
                        {
                            return;
                        }
                    }

                    // 換算結果をUIに反映
                    if (true == _P.isBandChanged || true == _P.isDlChannelChanged)
                    {
                        // During a band or downlink change, only the uplink frequency is taken
                        // over.
                        if (ulfreq > 0)
                            UlFrequency = ulfreq;
                    }
                    else
                    {
                        _P.isUlChannelChanged = true;
                        // Band, then frequency, then downlink channel are set, each only when its
                        // converted value is positive. A zero result leaves the old value in
                        // place.
                        if (ope > 0)
                        {
                            _P.SetSegGenOpeBand(ope);
                            if (ulfreq > 0)
                                UlFrequency = ulfreq;
                            if (uldlch > 0)
                                _P.SetDlCh(uldlch);
                        }
                        _P.isUlChannelChanged = false;
                    }
                }
            }
        }
        /// <summary>
        /// Frequency(MHz)
        /// </summary>
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1d)]
        public double UlFrequency 
        { 
            get { return this._UlFrequency; }
            set 
            {
                // The change event is raised only when the value differs, so assigning the same
                // frequency again raises nothing.
                if (this._UlFrequency != value)
                {
                    this._UlFrequency = value;
                    this.OnPropertyChanged(() => UlFrequency);
                }
            }
        }
        /// <summary>
        /// Level(dBm)
        /// </summary>
        [ReNaming(DisplayedText = "Level(dBm)")]
        [NumericEntry(1, 1d)]
        public double UlLevel
        {
            get { return this._UlLevel; }
            set
            {
                if (this._UlLevel != value)
                {
                    this._UlLevel = value;
                    this.OnPropertyChanged(() => UlLevel);
                }
            }
        }

        public bool UlChannelState = true;
        public bool UlFrequencyState = true;
        public bool UlLevelState = true;

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.UlChannel, UlChannelState);
            this.SetPropertyStateColor(() => this.UlFrequency, UlFrequencyState);
            this.SetPropertyStateColor(() => this.UlLevel, UlLevelState);
        }

        public override void InitPropertyState()
        {
            UlChannelState = true;
            UlFrequencyState = true;
            UlLevelState = true;
        }

        public void LoadSettings()
        {

        }

        public void LoadInstrumentInfo()
        {
            // UlChannel is assigned first because its setter may itself refresh the frequency. The
            // direct read below then overwrites the frequency, converted from Hz to MHz.
            UlChannel   = VisaNR.GetUlChannel().ToInt();
            UlFrequency = VisaNR.GetUlFrequency().ToDouble() / 1e6;
            UlLevel     = VisaNR.GetUlLevel().ToDouble();
        }
    }
}
