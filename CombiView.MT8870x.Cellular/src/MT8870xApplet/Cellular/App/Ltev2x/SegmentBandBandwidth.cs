/*
 * Holds the band and channel bandwidth settings for the Ltev2x panel and passes changes on through
 * VisaLtev2x. A bandwidth change arrives as a property-changed event from the ChannelBandwidth
 * combo box, and is handled only while _P.FlgRendo is set. With _P.InstRendo set, the handler
 * writes the bandwidth to the instrument and reads back the RB and DL level values; without it,
 * the handler sets the RB values itself. Setting OperationBand asks _P for that band's channels
 * and applies them. LoadInstrumentInfo reads both values from the instrument, so the OperationBand
 * setter also runs on load.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentBandBandwidth : BaseSegment
    {
        private PanelLtev2x _P;
        public SegmentBandBandwidth(PanelLtev2x p)
            : base("Band & Bandwidth")
        {
            _P = p;
        }

        #region AddPropertyChangedHandler
        /// <summary>
        /// Call this only after ChannelBandwidth is assigned. A null control throws when the
        /// handler is attached, and a control that is not an Ar2ComboBox makes the cast throw.
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            this.PropertyChanged += PanelVisaLtev2x_PropertyChanged;
            ((Ar2ComboBox)ChannelBandwidth).PropertyChanged += PanelVisaLtev2x_PropertyChanged;
        }

        void PanelVisaLtev2x_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Outside the applet viewer, every change is ignored.
            if (!AppletViewer.IsApplet)
                return;

            // Only this property name is handled, so changes reported under any other name,
            // including this segment's own, pass through untouched.
            if (e.PropertyName == "Channel Bandwidth")   // Channel bandwidth
            {
                if (_P.FlgRendo == true)
                {
                    if (_P.InstRendo == true)
                    {
                        // The flag is true only while the bandwidth write and the three read-backs
                        // run, and it is reset once they finish.
                        _P.isBandwidthChanged = true;

                        VisaLtev2x.SetChannelBandwidth(_P);

                        // NoOfRB and StartingRB are read after the write, so they hold the
                        // instrument's values for the new bandwidth.
                        _P.SegUlRmc.NoOfRB = ExString.ToInt(VisaLtev2x.GetNoOfRB());
                        _P.SegUlRmc.StartingRB = ExString.ToInt(VisaLtev2x.GetStartingRB());

                        _P.SegDownlinkFreqLevel.DlLevel = ExString.ToDouble(VisaLtev2x.GetDlLevel());
                        _P.isBandwidthChanged = false;
                    }
                    else
                    {
                        _P.isBandwidthChanged = true;
                        string strBandwidth = ExSpecificAnalysisControl.SelectedName(ChannelBandwidth).ToString();
                        int iRBVal;

                        // The RB count depends only on the selected name. "10MHz" in any letter
                        // case gives 48, and every other bandwidth gives 96; the starting RB is
                        // then fixed at 2.
                        iRBVal = (strBandwidth.ToUpper() == "10MHZ") ? 48 : 96;

                        _P.SetSegUlRmcNumberOfRB(iRBVal);
                        _P.SetSegUlRmcStartingRB(2);
                        _P.isBandwidthChanged = false;

                    }
                }

            }

        }
        #endregion

        #region Properties and Methods
       
        public SpecificAnalysisControl ChannelBandwidth { get; set; }
       
        private int _OperationBand;
        [ReNaming(DisplayedText = "Operation Band")]
        public int OperationBand
        {
            get 
            {                
                return _OperationBand;
            }            
            set
            {
                // Zero, negative and unchanged values are dropped, with no notification and no
                // channel update.
                if (this._OperationBand != value && value > 0)
                {
                    this._OperationBand = value;
                    if (_P.FlgRendo == true)
                    {
                        int setVal = 0;
                        bool bcheckRes = true;
                        int iDlCh = 0;
                        int iUlCh = 0;
                        int iUlWidth = 0;

                        OnPropertyChanged(() => this.OperationBand);

                        setVal = OperationBand;
                        // The band is looked up for its DL and UL channels. A false result leaves
                        // both channels as they are.
                        bcheckRes = _P.GetBandToDlUlChannel(setVal, out iDlCh, out iUlCh, out iUlWidth);

                        if (bcheckRes)
                        {
                            if (_P.isUlChannelChanged == true || _P.isDlChannelChanged == true)
                            {

                            }
                            else
                            {

                                // Channels are written only when neither channel flag is raised.
                                // isBandChanged is held true around the writes, and a channel of 0
                                // or less is skipped.
                                _P.isBandChanged = true;

                                if (iUlCh > 0)
                                {
                                    _P.SetUlCh(iUlCh);
                                }
                                if (iDlCh > 0)
                                {
                                    _P.SetDlCh(iDlCh);
                                }

                                _P.isBandChanged = false;
                            }
                        }
                    }
                    else
                    {
                        // Without FlgRendo, the new band is only announced and no channels change.
                        OnPropertyChanged(() => this.OperationBand);
                    }
                    
                }
            }
        }
        
        #endregion

        #region Property Status color

        public bool ChannelBandwidthState = true;
        public bool OperationBandState = true;

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.ChannelBandwidth, this.ChannelBandwidthState);
            this.SetPropertyStateColor(() => this.OperationBand, this.OperationBandState);

        }

        public override void InitPropertyState()
        {
            this.ChannelBandwidthState = true;
            this.OperationBandState = true;
        }
        #endregion

        #region Settings
       
        public void LoadSettings()
        {
        }
        #endregion

        #region LoadInstrumentInfo
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue(ChannelBandwidth, VisaLtev2x.GetChannelBandwidth());
            // Assigning through the property runs its setter, so with FlgRendo set the band's
            // channels are applied as well. A band equal to the current one, or not above zero,
            // changes nothing.
            OperationBand = ExString.ToInt(VisaLtev2x.GetOpeBand());
            

        }
        #endregion

    }
}
