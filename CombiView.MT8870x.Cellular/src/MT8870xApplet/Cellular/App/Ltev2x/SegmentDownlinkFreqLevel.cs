/*
 * Holds the downlink channel, frequency, level, output and modulation settings of an LTE-V2X
 * panel, and sends changes to the instrument through VisaLtev2x when the panel's InstRendo flag is
 * set. Setting DlChannel while FlgRendo is set looks up the band, uplink channel and frequency for
 * that channel through the panel. It then sets the band, DlFrequency and uplink channel. The
 * panel's isDlChannelChanged, isUlChannelChanged and isBandChanged flags are shared state that
 * keep DlFrequency from sending its own command during these cascades. LoadInstrumentInfo reads
 * the instrument's state back through the same setters.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentDownlinkFreqLevel : BaseSegment
    {
        /// <summary>
        /// Owning panel. It supplies the FlgRendo and InstRendo flags, the band segment, the
        /// channel lookup methods and the shared change flags that the setters read.
        /// </summary>
        private readonly PanelLtev2x _P;
        #region Spacific
        private int _DlChannel;
        private double _DlFrequency;
        private double _DlLevel;
        private OnOffSelector _DlOutput;
        private OnOffSelector _DlModulation;
        /// <summary>
        /// Per-property state flags. SetPropertyStateColor passes them on, and InitPropertyState
        /// resets them all to true.
        /// </summary>
        public bool DlChannelState = true;
        public bool DlFrequencyState = true;
        public bool DlLevelState = true;
        public bool DlOutputState = true;
        public bool DlModulationState = true;
        #endregion
        public SegmentDownlinkFreqLevel(PanelLtev2x p) : base("Downlink Frequency & Level")
        {
            _P = p;
        }
        #region Spacific Propertys

        [ReNaming(DisplayedText = "Channel(CH)")]
        public int DlChannel
        {
            get { return _DlChannel; }
            set
            {
                // Zero or negative channels are dropped: the old value stays and no notification
                // is raised.
                if(value <= 0) return;
                _DlChannel = value;
                // Without FlgRendo only the value and its notification change, and no band or
                // frequency is derived.
                if(!_P.FlgRendo)
                {
                    OnPropertyChanged(() => DlChannel);
                }
                else
                {
                    bool rtncmd = true;
                    double findlow = 0;
                    double findhigh = 0;
                    int band = 0;
                    double dlfrequency = 0;
                    int ulchannel = 0;
                    OnPropertyChanged(() => DlChannel);
                    
                    band = _P.SegBand.OperationBand; //GetOperatingBandValue
                    // CheckBandToDlChannel :SegBand.OperationBand & DlChannel
                    // The case allowed to Band & Dlchannel in SegBand.OperationBand
                    if (!_P.CheckBandToDlChannel(_P.SegBand.OperationBand, _DlChannel, out ulchannel) || _P.isBandChanged)
                    {
                        //The case not allowed to Band & Dlchannel in SegBand.OperationBand
                        //SetUl,Dl frequency & Band is changing automatically.
                        //GetDlChToBandData
                        rtncmd = _P.GetDlChToBandData(_DlChannel, out findlow, out findhigh, out band, out ulchannel);
                        if (!rtncmd) return;
                        //GetDlFreq
                        rtncmd = _P.GetDlFreq(band, _DlChannel, findlow, findhigh, out dlfrequency);
                        if (!rtncmd) return;
                    }
                    else
                    {
                        //GetDlChToBandData
                        rtncmd = _P.GetDlChToBandData(_DlChannel, out findlow, out findhigh, out band, out ulchannel);
                        if (!rtncmd) return;
                        //GetDlFreq
                        rtncmd = _P.GetDlFreq(band, _DlChannel, findlow, findhigh, out dlfrequency);
                        if (!rtncmd) return;
                        
                       
                    }
                    // When a band or uplink channel change led to this set, only DlFrequency is
                    // updated, and the band and uplink channel are not set again from here.
                    if(_P.isBandChanged || _P.isUlChannelChanged)
                    {
                        if(dlfrequency > 0)
                        {
                            DlFrequency = dlfrequency;
                        }
                    }
                    else
                    {
                        // The flag stays raised while the band, frequency and uplink channel are
                        // set. This way DlFrequency's setter skips its own instrument command, and
                        // the flag is cleared afterwards.
                        _P.isDlChannelChanged = true;
                        //SetSegGenOpeBand
                        if (band > 0)
                        {
                            _P.SetSegGenOpeBand(band);
                            if (dlfrequency > 0)
                            {
                                DlFrequency = dlfrequency;
                            }
                            if (ulchannel > 0)
                            {
                                _P.SetUlCh(ulchannel);
                            }
                            
                        }
                        _P.isDlChannelChanged = false;
                        

                    }
                    

                }

                
            }
        }

        [NumericEntry(6, 1)]
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        public double DlFrequency
        {
            get { return _DlFrequency; }
            set
            {
                // An equal value is ignored, so assigning the same frequency again sends nothing
                // and raises no notification.
                if(_DlFrequency != value)
                {
                    _DlFrequency = value;
                    OnPropertyChanged(() => DlFrequency);
                    // The command is sent only when InstRendo is set and none of the three change
                    // flags are raised. During a channel or band cascade, only the shown value
                    // changes.
                    if(_P.InstRendo)
                    {
                        if (!_P.isDlChannelChanged && !_P.isUlChannelChanged && !_P.isBandChanged)
                        {
                            VisaLtev2x.SetDlFrequency(_P);
                        }
                    }
                }
            }
        }

        [ReNaming(DisplayedText = "Level(dBm)")]
        [NumericEntry(1, 1)]
        public double DlLevel
        {
            get { return _DlLevel; }
            set
            {
                // Unlike the other setters, a level change only notifies and sends no instrument
                // command here.
                if(_DlLevel != value)
                {
                    _DlLevel = value;
                    OnPropertyChanged(()=> DlLevel);
                }
            }
        }

        [ReNaming(DisplayedText = "Output")]
        public OnOffSelector DlOutput
        {
            get { return _DlOutput; }
            set
            {
                // Only a changed selection is stored and, with InstRendo set, sent through
                // SetDlOutput.
                if(_DlOutput != value)
                {
                    _DlOutput = value;
                    OnPropertyChanged(()=> DlOutput);
                    if(_P.InstRendo)
                        VisaLtev2x.SetDlOutput(_P);
                    
                    
                }
            }
        }

        [ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector DlModulation
        {
            get { return _DlModulation; }
            set
            {
                if(_DlModulation != value)
                {
                    _DlModulation = value;
                    OnPropertyChanged(()=> DlModulation);
                    if(_P.InstRendo)
                        VisaLtev2x.SetDlModulation(_P);
                    
                    
                }
            }
        }
        #endregion
        #region Spacific Method

        /// <summary>
        /// Set the value that PropertyState has to TextBox and
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => DlChannel, DlChannelState);
            SetPropertyStateColor(() => DlFrequency, DlFrequencyState);
            SetPropertyStateColor(() => DlLevel, DlLevelState);
            SetPropertyStateColor(() => DlOutput, DlOutputState);
            SetPropertyStateColor(() => DlModulation, DlModulationState);

        }

        /// <summary>
        /// Initialization process of PropertyState
        /// </summary>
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
        #endregion
        public void LoadInstrumentInfo()
        {
            // Each assignment goes through its setter. With FlgRendo set, the channel can trigger
            // band and frequency derivation, which the next line then overwrites with the
            // instrument's own frequency.
            DlChannel = (VisaLtev2x.GetDlChannel()).ToInt();
            // The value read back is divided by 1,000,000 to match the MHz field, so 2140000000
            // becomes 2140.
            DlFrequency = (VisaLtev2x.GetDlFrequency()).ToDouble() / 1000000;
            DlLevel = (VisaLtev2x.GetDlLevel()).ToDouble();
            DlOutput = VisaLtev2x.GetDlOutput();
            DlModulation = VisaLtev2x.GetDlModulation();
        }
    }
}
