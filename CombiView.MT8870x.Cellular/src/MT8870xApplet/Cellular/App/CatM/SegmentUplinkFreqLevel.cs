/*
 * Holds the uplink channel, frequency and level of a Cat-M panel segment and keeps them in step
 * with the panel's band and downlink channel. Setting UlChannel drives this: depending on the
 * panel's FlgRendo and InstRendo flags, it either just stores the value, derives band, frequency
 * and downlink channel from the panel's lookup methods, or sends the channel to the instrument
 * through VisaCatM and reads the results back. The panel's isBandChanged, isDlChannelChanged and
 * isUlChannelChanged flags are shared with other segments. While a band or downlink change is
 * already under way, only the frequency is refreshed. Per-property state flags feed the display
 * colours.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentUplinkFreqLevel : BaseSegment
    {

        #region Member

        /// <summary>
        /// Owning panel, which supplies the mode flags, the channel lookup methods and the other
        /// segments that this one updates.
        /// </summary>
        private PanelCatM _P;

        #endregion Member

        #region Constructor

        public SegmentUplinkFreqLevel(PanelCatM p)
            : base("Uplink Frequency & Level")
        {
            _P = p;
        }

        #endregion Constructor

        #region Public Member

        /// <summary>
        /// Read by SetPropertyStateColor; InitPropertyState sets all three back to true.
        /// </summary>
        public Boolean UlChannelState = true;
        public Boolean UlFrequencyState = true;
        public Boolean UlLevelState = true;

        private int _UlChannel;
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int UlChannel 
        {
            get
            {
                return _UlChannel;
            }
            set
            {
                // Negative channels are dropped silently: the field keeps its old value and no
                // change is announced.
                if (0 <= value)
                {
                    _UlChannel = value;

                    // With FlgRendo off the value is only stored and shown; no band, frequency or
                    // downlink update follows.
                    if (_P.FlgRendo == false)
                    {
                        OnPropertyChanged(() => UlChannel);
                        return;
                    }

                    if (_P.InstRendo == false)
                    {
                        Boolean ret = true;
                        double FRHz = 0.0;
                        double FRMHz = 0.0;
                        int band = 0;
                        double FL = 0.0;
                        int dlCh = 0;
                        int ch = 0;
                        OnPropertyChanged(() => UlChannel);
                        ret = _P.GetUlChToBandData(_UlChannel, out FRHz, out FRMHz, out band, out dlCh);
                        // Falls back to the current downlink channel when the uplink lookup fails
                        // or returns the same channel as the downlink one. In that path FL stays
                        // 0, so the frequency is left unchanged below.
                        if ((ret == false) || (_UlChannel == dlCh))
                        {
                            dlCh = _P.SegDownlinkFreqLevel.DlChannel;
                            ret = _P.GetDlChToBandData(dlCh, out FRHz, out FRMHz, out band, out ch);
                            if (ret == false)
                            {
                                return;
                            }

                        }
                        else
                        {
                            ret = _P.GetUlFreq(band, _UlChannel, FRHz, FRMHz, out FL);
                            if (ret == false)
                            {
                                return;
                            }
                        }

                        if (_P.isBandChanged == true || _P.isDlChannelChanged == true)
                        {
                            // Change Band or dlChannel yet.
                            if (0 < FL)
                            {
                                UlFrequency = FL;
                            }
                        }
                        else
                        {
                            // The flag stays raised while band, frequency and downlink channel are
                            // pushed to the panel and is cleared afterwards, so those updates can
                            // see that the change started from the uplink channel.
                            _P.isUlChannelChanged = true;

                            // A negative band skips all three updates, including the downlink
                            // channel.
                            if (0 <= band)
                            {
                                _P.SetSegGenOpeBand(band);

                                if (0 < FL)
                                {
                                    UlFrequency = FL;
                                }

                                if (0 <= dlCh)
                                {
                                    _P.SetDlCh(dlCh);
                                }
                            }
                            _P.isUlChannelChanged = false;
                        }

                    }
                    else
                    {
                        if (_P.isBandChanged == true || _P.isDlChannelChanged == true)
                        {
                            // The instrument reports the frequency in Hz; dividing by 1,000,000
                            // gives the MHz shown, so 1,000,000,000 becomes 1000.
                            _P.SegUplinkFreqLevel.UlFrequency = (double)(ExString.ToDouble(VisaCatM.GetUlFrequency()) / 1000000);
                        }
                        else
                        {
                            _P.isUlChannelChanged = true;

                            // After the channel is sent, band, uplink frequency and downlink
                            // channel are read back from the instrument, so the panel shows the
                            // instrument's values.
                            VisaCatM.SetUlChannel(_P);

                            _P.SegBand.OperationBand = ExString.ToInt(VisaCatM.GetOpeBand());
                            _P.SegUplinkFreqLevel.UlFrequency = (double)(ExString.ToDouble(VisaCatM.GetUlFrequency()) / 1000000);
                            _P.SegDownlinkFreqLevel.DlChannel = (int)ExString.ToInt(VisaCatM.GetDlChannel());

                            _P.isUlChannelChanged = false;
                        }
                        // Unlike the offline path, where the change is announced before the
                        // lookups, here it is announced only after the instrument has been
                        // updated.
                        OnPropertyChanged(() => UlChannel);
                    }
                }
            }
        }

        private Double _UlFrequency;
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1.0)]
        public Double UlFrequency
        {
            get
            {
                return _UlFrequency;
            }
            set
            {
                // Exact comparison, so the change event fires only when the stored MHz value
                // actually differs.
                if (_UlFrequency != value)
                {
                    _UlFrequency = value;
                    OnPropertyChanged(() => UlFrequency);
                }
            }
        }

        /// <summary>
        /// Uplink level in dBm, taken from the instrument without scaling, unlike the frequency.
        /// </summary>
        private double _UlLevel;
        [NumericEntry(1, 1.0)]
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

        #endregion Public Member

        #region Public

        /// <summary>
        /// Passes each property's state flag to BaseSegment, which uses it to colour that entry.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => UlChannel, UlChannelState);
            SetPropertyStateColor(() => UlFrequency, UlFrequencyState);
            SetPropertyStateColor(() => UlLevel, UlLevelState);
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
            // Goes through the UlChannel setter, so this may also change band, frequency and
            // downlink channel. The frequency is then overwritten by the instrument's own value on
            // the next line.
            UlChannel = (int)ExString.ToInt(VisaCatM.GetUlChannel());
            UlFrequency = (double)(ExString.ToDouble(VisaCatM.GetUlFrequency()) / 1000000);
            UlLevel = (double)ExString.ToDouble(VisaCatM.GetUlLevel());
        }

        #endregion Public
    }
}
