/*
 * Holds the CatM band and bandwidth settings (frame structure, duplex mode, channel bandwidth and
 * operation band) and pushes changes out through the panel kept in _P. A change to OperationBand
 * or to the channel bandwidth takes one of three paths chosen by _P.FlgRendo and _P.InstRendo.
 * With FlgRendo false, only a change notification is raised. With InstRendo true, the value goes
 * to the instrument through VisaCatM and the dependent values are read back. Otherwise the panel's
 * own lookup and setter methods update frame structure, channels, resource blocks and level.
 * AddPropertyChangedHandler must run after ChannelBandwidth is assigned, because it casts that
 * control and subscribes to it.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentBandBandwidth : BaseSegment
    {
        /// <summary>
        /// Panel passed to the constructor; every accepted OperationBand change and every Channel
        /// Bandwidth notification in applet mode reads its flags through it, so it must be non-null
        /// by then.
        /// </summary>
        PanelCatM _P;
        //UI Properties
        public SpecificAnalysisControl FrameStructure
        {
            get;
            set;
        }
        public SpecificAnalysisControl DuplexMode
        {
            get;
            set;
        }
        public SpecificAnalysisControl ChannelBandwidth
        {
            get;
            set;
        }
        /// <summary>
        /// Negative values, and values equal to the current one, are ignored without any
        /// notification. Example: with _P.FlgRendo true and _P.InstRendo false, setting 3 raises
        /// the notification first, then asks _P.GetBandToDlUlChannel about band 3. A false result
        /// or a returned nFrameStructure of 1 stops there, leaving the band stored but frame
        /// structure and channels untouched.
        /// </summary>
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
                    if (value >= 0)
                    {
                        _OperationBand = value;
                        
                        // Without FlgRendo the new band is only announced; nothing is sent to the
                        // instrument or to other segments.
                        if(_P.FlgRendo == false)
                        {
                            OnPropertyChanged(() => OperationBand);
                        }
                        else
                        {
                            if(_P.InstRendo)
                            {

                                // While an uplink or downlink channel change is in progress, the
                                // channels are left as they are and only the frame structure is
                                // refreshed from the instrument.
                                if ((_P.isUlChannelChanged == true) || (_P.isDlChannelChanged == true))
                                {
                                    _P.SegBand.FrameStructure.SelectItemByValue(VisaCatM.GetFrameType());
                                }
                                else
                                {
                                    // isBandChanged is true only while the band is sent and the
                                    // frame type and both operating channels are read back into
                                    // the other segments.
                                    _P.isBandChanged = true;
                                    VisaCatM.SetOpeBand(_P);
                                    _P.SegBand.FrameStructure.SelectItemByValue(VisaCatM.GetFrameType());
                                    _P.SegUplinkFreqLevel.UlChannel = ExString.ToInt(VisaCatM.GetUlChannel());      //Operating Channel
                                    _P.SegDownlinkFreqLevel.DlChannel = ExString.ToInt(VisaCatM.GetDlChannel());      //Operating Channel
                                    _P.isBandChanged = false;
                                }
                                // In this path the notification follows the instrument update,
                                // whereas in the path below it is raised before the lookup.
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
                                bResult = _P.GetBandToDlUlChannel(freqBand, out dlchannel, out ulchannel, out nFrameStructure);
                                if (bResult == false)
                                {
                                    return;
                                }
                                // A returned frame structure of 1 ends the update right after the
                                // notification, so channels and frame structure keep their old
                                // values.
                                if (nFrameStructure == 1)
                                {
                                    return;
                                }

                                if ((_P.isUlChannelChanged == true) || (_P.isDlChannelChanged == true))
                                {
                                    if (nFrameStructure >= 0)
                                    {
                                        _P.SetFrameStructure(nFrameStructure);      //Frame Structure
                                    }
                                }
                                else
                                {
                                    // isBandChanged is true only while the derived values are
                                    // written. A negative lookup result counts as no value, and
                                    // each of frame structure, uplink and downlink channel is
                                    // checked and written on its own.
                                    _P.isBandChanged = true;
                                    if (nFrameStructure >= 0)
                                    {
                                        _P.SetFrameStructure(nFrameStructure);      //Frame Structure
                                    }
                                    if (ulchannel >= 0)
                                    {
                                        _P.SetUlCh(ulchannel);                        //Operating Channel
                                    }
                                    if (dlchannel >= 0)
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
        }
        /// <summary>
        /// Starts at 0 until the setter accepts a value or LoadInstrumentInfo assigns one.
        /// </summary>
        private int _OperationBand;

        //UI Status Properties
        public bool FrameStructureState = true;
        public bool DuplexModeState = true;
        public bool ChannelBandwidthState = true;
        public bool OperationBandState = true;

        //Script Properties

        //N-API Properties

        //Constructor and Destructor
        public SegmentBandBandwidth(PanelCatM p)
            : base("Band & Bandwidth")
        {
            _P = p;
        }

        /// <summary>
        /// Routes this segment's own notifications and those of the channel bandwidth combo box to
        /// one handler. ChannelBandwidth must hold an Ar2ComboBox, or the cast throws. Calling this
        /// twice subscribes the handler twice, so each notification is then handled twice.
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            base.PropertyChanged += PanelVisaCatM_PropertyChanged;
            ((Ar2ComboBox)ChannelBandwidth).PropertyChanged += PanelVisaCatM_PropertyChanged;
        }
        /// <summary>
        /// Acts only in applet mode and only for the "Channel Bandwidth" property name; other names
        /// are ignored here.
        /// </summary>
        private void PanelVisaCatM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AppletViewer.IsApplet == false)
            {
                return;
            }
            if (e.PropertyName == "Channel Bandwidth")
            {
                if (_P.FlgRendo == false)
                {
                }
                else
                {
                    if (_P.InstRendo)
                    {
                        // isBandwidthChanged stays true while the bandwidth goes to the instrument
                        // and the narrowband index, resource block count and downlink level are
                        // read back from it.
                        _P.isBandwidthChanged = true;
                        VisaCatM.SetChannelBandwidth(_P);
                        _P.SegUlRmc.NarrowbandIndex = ExString.ToInt(VisaCatM.GetNarrowbandIndex());
                        _P.SegUlRmc.NoOfRB = ExString.ToInt(VisaCatM.GetNoOfRB());
                        _P.SegDownlinkFreqLevel.DlLevel = ExString.ToDouble(VisaCatM.GetDlLevel());
                        _P.isBandwidthChanged = false;
                    }
                    else
                    {
                        _P.isBandwidthChanged = true;
                        // In this path the narrowband index is reset to 0 and the resource block
                        // count to 6. The downlink level is then recomputed from the stored
                        // narrowband level, using the bandwidth name now selected.
                        _P.SetSegUlRmcNarrowbandIndex(0);
                        _P.SetSegUlRmcNumberOfRB(6);

                        double nbLevel;
                        _P.GetSegDownlinkFreqLevelLevelNb(out nbLevel);
                        double level;
                        _P.GetLevelNbToLevel(nbLevel, ExSpecificAnalysisControl.SelectedName(ChannelBandwidth), out level);
                        _P.SetSegDownlinkFreqLevelLevel(level);
                        _P.isBandwidthChanged = false;
                    }
                }
            }

        }


        /// <summary>
        /// Pairs each control with its own state flag.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => FrameStructure, FrameStructureState);
            this.SetPropertyStateColor(() => DuplexMode, DuplexModeState);
            this.SetPropertyStateColor(() => ChannelBandwidth, ChannelBandwidthState);
            this.SetPropertyStateColor(() => OperationBand, OperationBandState);
        }

        public override void InitPropertyState()
        {
            FrameStructureState = true;
            DuplexModeState = true;
            ChannelBandwidthState = true;
            OperationBandState = true;
        }
        public void LoadSettings()
        {

        }

        /// <summary>
        /// Fills the three selectors from instrument queries, then assigns OperationBand through
        /// its setter. With FlgRendo set, a band that differs from the current one therefore also
        /// runs the band-change path above.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue(FrameStructure, VisaCatM.GetFrameType());
            ExSpecificAnalysisControl.SelectItemByValue(DuplexMode, VisaCatM.GetDublexMode());
            ExSpecificAnalysisControl.SelectItemByValue(ChannelBandwidth, VisaCatM.GetChannelBandwidth());
            OperationBand = ExString.ToInt(VisaCatM.GetOpeBand());
        }

    }
}
