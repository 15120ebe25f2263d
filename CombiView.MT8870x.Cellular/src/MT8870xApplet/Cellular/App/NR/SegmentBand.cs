/*
 * Holds the NR operation band. When _P.FlgRendo is set, it derives frame structure and operating
 * channels from the band through the panel _P. Such a change first raises a notification, then
 * asks _P.GetBandToDlUlChannel for the band's channels and frame structure, and writes whichever
 * returned values pass their checks.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentBand : BaseSegment
    {
        PanelNR _P;
        //UI Properties

        [ReNamingAttribute(DisplayedText = "Operation Band")]
        public int OperationBand
        {
            get
            {
                return _OperationBand;
            }
            set
            {
                if (_OperationBand != value)
                {
                    // Zero and negative bands are ignored, as is a value equal to the current one.
                    if (value > 0)
                    {
                        _OperationBand = value;

                        if (_P.FlgRendo == false)
                        {
                            OnPropertyChanged(() => OperationBand);
                        }
                        else
                        {
                            bool bResult = true;
                            int freqBand = 0;
                            int ulchannel = 0;
                            int dlchannel = 0;
                            int nFrameStructure = 0;
                            OnPropertyChanged(() => OperationBand);
                            freqBand = value;

                            // A false result stops the update after the notification: the band is
                            // kept but nothing else changes.
                            bResult = _P.GetBandToDlUlChannel(freqBand, out dlchannel, out ulchannel, out nFrameStructure);
                            if (bResult == false)
                            {
                                return;
                            }

                            // While an uplink or downlink channel edit is in progress, only the
                            // frame structure is applied and the channels are left alone.
                            if ((_P.isUlChannelChanged == true) || (_P.isDlChannelChanged == true))
                            {
                                if (nFrameStructure >= 0)
                                {
                                    _P.SetFrameStructure(nFrameStructure);      //Frame Structure
                                }
                            }
                            else
                            {
                                // isBandChanged is true only while the derived values are written.
                                // Frame structure is written when zero or more, but channels only
                                // when above zero. Example: a lookup giving frame 0, uplink 0 and
                                // downlink 300 writes the frame structure and the downlink channel
                                // only.
                                _P.isBandChanged = true;
                                if (nFrameStructure >= 0)
                                {
                                    _P.SetFrameStructure(nFrameStructure);      //Frame Structure
                                }
                                if (ulchannel > 0)
                                {
                                    _P.SetUlCh(ulchannel);                        //Operating Channel
                                }
                                if (dlchannel > 0)
                                {
                                    _P.SetDlCh(dlchannel);
                                }
                                _P.isBandChanged = false;
                            }
                        }
                    }
                }
            }
        }
        private int _OperationBand;

        //UI Status Properties
        public bool OperationBandState = true;

        //Script Properties

        //N-API Properties

        //Constructor and Destructor
        public SegmentBand(PanelNR p)
            : base("Band")
        {
            _P = p;
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => OperationBand, OperationBandState);
        }

        public override void InitPropertyState()
        {
            OperationBandState = true;
        }

        public void LoadSettings()
        {

        }

        /// <summary>
        /// Assigning through the setter means a differing band read from the instrument also runs
        /// the derivation above when FlgRendo is set.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            OperationBand = ExString.ToInt(VisaNR.GetOpeBand());
        }
    }
}
