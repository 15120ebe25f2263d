/*
 * Holds the uplink channel, frequency and level shown on the LTE V2X panel, plus two graph option
 * segments for spectrum flatness and modulation analysis. The channel setter does most of the
 * work. Depending on the panel's FlgRendo and InstRendo flags, it either only notifies the UI,
 * sends the channel to the instrument and reads back the band, uplink frequency and downlink
 * channel, or works those values out through the panel's band lookup helpers. When the panel flags
 * a band or downlink channel change, the setter refreshes only the uplink frequency. Each
 * segment's state flags feed SetPropertyStateColor and are set back to true by InitPropertyState.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    #region CLASS : TabSegment Uplink Freqnency & Level
    public class SegmentUplinkFreqLevel : BaseSegment
    {
        #region Constructor & Initialize members
        public SegmentUplinkFreqLevel(PanelLtev2x p)
            : base("Uplink Frequency & Level")
        {
            _P = p;
        }
        /// <summary>
        /// Owning panel. The channel setter reads its mode and change flags and writes through it
        /// into the band and downlink segments, so it must be set before any positive channel is
        /// assigned.
        /// </summary>
        private PanelLtev2x _P;
        #endregion

        #region PROPERTY UI : Uplink Channel
        private int _UlChannel;
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int UlChannel
        {
            get { return _UlChannel; }
            set
            {
                // Zero and negative channels are dropped without notice, leaving the stored value,
                // the UI and the instrument as they were; this also holds for a non-positive value
                // read back in LoadInstrumentInfo.
                if (value > 0)
                {
                    _UlChannel = value;
                    //Rendoでなければ Frequency のGetはなし
                    if(!_P.FlgRendo)
                    {
                        // Without FlgRendo the channel is only stored and announced, and no
                        // frequency is derived from it.
                        OnPropertyChanged(() => UlChannel);
                    }
                    //Rendoの場合 Band, Channelのみ指定なので overlayと同じように指定した後に Frequency を取得する
                    else
                    {
                        // With InstRendo the instrument works out the related values; otherwise
                        // the panel's local band lookups do.
                        if (_P.InstRendo)
                        {
                            //BandかChannelが変更されていた場合Frequencyを取得するだけ
                            if (_P.isBandChanged || _P.isDlChannelChanged)
                            {
                                // After a flagged band or downlink channel change, no channel is
                                // sent and only the uplink frequency is read. The reply is divided
                                // by 1,000,000 to give MHz, so a reply of 1950000000 becomes 1950.
                                double ulFreq = ExString.ToDouble(VisaLtev2x.GetUlFrequency()) / 1000000;
                                _P.SegUplinkFreqLevel.UlFrequency = ulFreq;
                            }
                            //それ以外の場合はChannelの値を元に各値を取得してセット
                            else
                            {
                                // The flag stays true while the band and downlink segments are
                                // written below and is cleared afterwards, which marks those
                                // writes as following an uplink channel change.
                                _P.isUlChannelChanged = true;

                                // The channel must reach the instrument before the reads below,
                                // because band, frequency and downlink channel are all read back
                                // from it.
                                VisaLtev2x.SetUlChannel(_P);

                                //機器のOperationBandをsegmentBandのOperationBandに取得する
                                int ope = ExString.ToInt(VisaLtev2x.GetOpeBand());
                                _P.SegBand.OperationBand = ope;
                                //機器のUlFrequencyをsegmentUplinkFrequencyLevelのFrequencyにセット
                                double ulFreq = ExString.ToDouble(VisaLtev2x.GetUlFrequency()) / 1000000;
                                _P.SegUplinkFreqLevel.UlFrequency = ulFreq;
                                //機器のDlChannelをsegmentDownlinkFreqLevelのDloperationにセット
                                String dlChannel = VisaLtev2x.GetDlChannel();
                                _P.SegDownlinkFreqLevel.DlChannel = ExString.ToInt(dlChannel);

                                _P.isUlChannelChanged = false;
                            }

                            // Notification comes after the instrument values are in place, for
                            // both the frequency-only and the full update.
                            OnPropertyChanged(() => UlChannel);
                        }
                        else
                        { 
                            bool bb1 = true;
                            double uFreq = 0;
                            double uFreqOffset = 0;
                            int bandNo = 0;
                            double ulFreqCalc = 0;
                            int dlCh = 0;

                            // In local mode the UI is notified before the lookups, so the new
                            // channel stays shown even if a lookup fails and the setter returns
                            // early.
                            OnPropertyChanged(() => UlChannel);

                            // This is only a starting value: GetUlChToBandData writes bandNo
                            // through its out parameter on either branch below.
                            bandNo = _P.SegBand.OperationBand;

                            // Both branches look up the band data for the channel and turn it into
                            // an uplink frequency. The dlCh written by CheckBandToUlChannel is
                            // then replaced by the lookup's own value.
                            if (!_P.CheckBandToUlChannel(_P.SegBand.OperationBand, _UlChannel, out dlCh) || _P.isBandChanged)
                            {
                                bb1 = _P.GetUlChToBandData(_UlChannel, out uFreq, out uFreqOffset, out bandNo, out dlCh);

                                // A failed lookup or frequency calculation returns with the
                                // channel stored but the frequency, band and downlink channel
                                // unchanged.
                                if (!bb1)
                                {
                                    return;
                                }

                                bb1 = _P.GetUlFreq(bandNo, _UlChannel, uFreq, uFreqOffset, out ulFreqCalc);

                                if (!bb1)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                bb1 = _P.GetUlChToBandData(_UlChannel, out uFreq, out uFreqOffset, out bandNo, out dlCh);

                                if (!bb1)
                                {
                                    return;
                                }

                                bb1 = _P.GetUlFreq(bandNo, _UlChannel, uFreq, uFreqOffset, out ulFreqCalc);

                                if (!bb1)
                                {
                                    return;
                                }
                            }

                            // After a band or downlink channel change only the frequency is
                            // refreshed, and a non-positive result keeps the previous frequency.
                            if (_P.isBandChanged || _P.isDlChannelChanged)
                            {
                                //Band/Channelが変更された場合、Freqのみ取得する
                                if (ulFreqCalc > 0)
                                {
                                    UlFrequency = ulFreqCalc;
                                }
                            }
                            else
                            {
                                _P.isUlChannelChanged = true;

                                // The frequency and downlink writes sit inside the band check, so
                                // a bandNo of 0 skips all three writes. Inside it, each value is
                                // written only when it is positive.
                                if (bandNo > 0)
                                {
                                    //SegBandに値を元を再計算する
                                    _P.SetSegGenOpeBand(bandNo);

                                    if (ulFreqCalc > 0)
                                    {
                                        UlFrequency = ulFreqCalc;
                                    }

                                    if (dlCh > 0)
                                    {
                                        _P.SetDlCh(dlCh);
                                    }
                                }

                                _P.isUlChannelChanged = false; 
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// These state flags are passed with their property to the base SetPropertyStateColor.
        /// </summary>
        public bool UlChannelState = true;
        #endregion

        #region PROPERTY UI : UL Frequency
        private double _UlFrequency;
        [NumericEntry(6, 1)]
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        public double UlFrequency
        {
            get { return _UlFrequency; }
            set
            {
                // Exact double comparison: only a different value is stored and announced, so
                // writing the same frequency again raises no event.
                if (_UlFrequency != value)
                {
                    _UlFrequency = value;
                    OnPropertyChanged(() => UlFrequency);
                }
            }
        }
        public bool UlFrequencyState = true;
        #endregion

        #region PROPERTY UI : UL Level
        private double _UlLevel;
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText = "Level(dBm)")]
        public double UlLevel
        {
            get { return _UlLevel; }
            set
            {
                if (_UlLevel != value)
                {
                    _UlLevel = value;
                    OnPropertyChanged(() => UlLevel);
                }
            }
        }
        public bool UlLevelState = true;
        #endregion

        #region UpdatePropertyStateColor()
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor<int>(() => UlChannel, UlChannelState);
            SetPropertyStateColor<double>(() => UlFrequency, UlFrequencyState);
            SetPropertyStateColor<double>(() => UlLevel, UlLevelState);
        }
        public override void InitPropertyState()
        {
            UlChannelState = true;
            UlFrequencyState = true;
            UlLevelState = true;
        }
        #endregion

        #region Save / Load Settings
        public void LoadSettings()
        {
        }
        public void LoadInstrumentInfo()
        {
            // Assigning through UlChannel runs the full setter, so with FlgRendo set this can send
            // the channel back or compute a frequency. The frequency read on the next line then
            // replaces any computed value.
            UlChannel = ExString.ToInt(VisaLtev2x.GetUlChannel());
            UlFrequency = ExString.ToDouble(VisaLtev2x.GetUlFrequency())/1000000;
            UlLevel = ExString.ToDouble(VisaLtev2x.GetUlLevel());
        }
        #endregion

    }
    #endregion

    #region CLASS : TabSegment Graph Spectrum Flatness
    public class SegmentGraphSpectrumFlatness : BaseSegment
    {
        #region Constructor
        public SegmentGraphSpectrumFlatness()
            : base("Spectrum Flatness(Graph)")
        {
        }
        #endregion

        #region Graph Type UI
        public SpecificAnalysisControl GraphType { get; set; }
        public bool GraphTypeState = true;
        #endregion
        
        #region Scale UI
        public SpecificAnalysisControl Scale { get; set; }
        public bool ScaleState = true;
        #endregion

        #region UpdatePropertyStateColor()
        /// <summary>
        /// Left empty, so GraphTypeState and ScaleState are kept but never applied as colours.
        /// </summary>
        public override void SetPropertyStateColor()
        {

        }

        public override void InitPropertyState()
        {
            GraphTypeState = true;
            ScaleState = true;
        }
        #endregion

        #region Load Settings
        public void LoadInstrumentInfo()
        {
            // Both selections go back to the first entry instead of being read from the
            // instrument.
            ExSpecificAnalysisControl.SelectFirstItem(GraphType);
            ExSpecificAnalysisControl.SelectFirstItem(Scale);
        }
        #endregion
    }
    #endregion

    #region CLASS : TabSegment Graph Modulation Analysis
    public class SegmentGraphModulationAnalysis : BaseSegment
    {
        #region Constructor
        public SegmentGraphModulationAnalysis()
            : base("Modulation Analysis(Graph)")
        {
        }
        #endregion

        #region Graph Type UI
        public SpecificAnalysisControl GraphType { get; set; }
        public bool GraphTypeState = true;
        #endregion

        #region Symbol Position (for EVM & Constellation)
        public SpecificAnalysisControl SymbolPos { get; set; }
        public bool SymbolPosState = true;
        #endregion

        #region Scale UI
        public SpecificAnalysisControl Scale { get; set; }
        public bool ScaleState = true;
        #endregion

        #region UpdatePropertyStateColor()
        public override void SetPropertyStateColor()
        {

        }

        public override void InitPropertyState()
        {
            GraphTypeState = true;
            SymbolPosState = true;
            ScaleState = true;
        }
        #endregion

        #region Load Settings
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem(GraphType);
            ExSpecificAnalysisControl.SelectFirstItem(SymbolPos);
            // Scale is picked by the value "50" rather than by position, unlike the other two
            // controls.
            ExSpecificAnalysisControl.SelectItemByValue(Scale, "50");
        }
        #endregion
    }
    #endregion

}
