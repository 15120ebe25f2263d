/*
 * Holds the Ltev2x uplink RMC settings (number of RBs, starting RB and a modulation selector) for
 * a segment tied to its owning panel. A change to the RB count is routed by panel flags. Before
 * FlgRendo is set, the value is only stored. After that, when InstRendo is true, the count may be
 * sent and the starting RB read back through VisaLtev2x. When InstRendo is false, the starting RB
 * is set to 2 instead. LoadInstrumentInfo reads all three values from the instrument.
 */
using System;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentUlRmc : BaseSegment
    {
        private PanelLtev2x _P;
        private Int32 _NoOfRB;
        private Int32 _StartingRB;


        public SegmentUlRmc(PanelLtev2x p)
            : base("UL RMC")
        {
            _P = p;
        }

        [ReNaming(DisplayedText = "Number of RB")]
        public Int32 NoOfRB
        {
            get { return _NoOfRB; }
            set
            {
                if (_NoOfRB != value)
                {
                    _NoOfRB = value;
                    // Before FlgRendo is set, the value is only stored and shown, with no
                    // instrument access, so a load can fill the field without linked updates.
                    if (_P.FlgRendo == false)
                    {
                        OnPropertyChanged(() => NoOfRB);
                        return;
                    }

                    // The new starting RB is written into the panel's SegUlRmc, so it raises its
                    // own notification through the StartingRB setter.
                    if (_P.InstRendo)
                    {
                        // When isBandwidthChanged is set, the RB count is not sent, and only the
                        // starting RB is refreshed from the instrument.
                        if (_P.isBandwidthChanged)
                        {
                            _P.SegUlRmc.StartingRB = VisaLtev2x.GetStartingRB().ToInt();
                        }
                        else
                        {
                            // isNoOfRBChanged stays true only while SetNoOfRB runs and the
                            // starting RB is read back, then it is cleared.
                            _P.isNoOfRBChanged = true;
                            VisaLtev2x.SetNoOfRB(_P);
                            _P.SegUlRmc.StartingRB = VisaLtev2x.GetStartingRB().ToInt();
                            _P.isNoOfRBChanged = false;
                        }
                        OnPropertyChanged(() => NoOfRB);
                    }
                    else
                    {
                        if (_P.isBandwidthChanged)
                        {
                            // When InstRendo is false, the starting RB becomes 2 in both branches;
                            // the else branch only brackets that assignment with isNoOfRBChanged.
                            _P.SegUlRmc.StartingRB = 2;
                        }
                        else
                        {
                            _P.isNoOfRBChanged = true;
                            _P.SegUlRmc.StartingRB = 2;
                            _P.isNoOfRBChanged = false;
                        }
                        OnPropertyChanged(() => NoOfRB);
                    }
                }
            }
        }

        [ReNaming(DisplayedText = "Starting RB")]
        public Int32 StartingRB
        {
            get { return _StartingRB; }
            set
            {
                if (_StartingRB != value)
                {
                    _StartingRB = value;
                    OnPropertyChanged(() => StartingRB);
                }
            }
        }

        public SpecificAnalysisControl UlRmcModulation { get; set; }
        public Boolean NoOfRBState = true;
        public Boolean StartingRBState = true;
        public Boolean ModulationState = true;

        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => NoOfRB, NoOfRBState);
            SetPropertyStateColor(() => StartingRB, StartingRBState);
            SetPropertyStateColor(() => UlRmcModulation, ModulationState);
        }

        public override void InitPropertyState()
        {
            NoOfRBState = true;
            StartingRBState = true;
            ModulationState = true;

        }

        public void LoadSettings()
        {            
        }

        public void LoadInstrumentInfo()
        {
            // This assignment runs the full NoOfRB setter, so once FlgRendo and InstRendo are true
            // it can also send the count and read the starting RB, which the next line then reads
            // again.
            NoOfRB = VisaLtev2x.GetNoOfRB().ToInt();
            StartingRB = VisaLtev2x.GetStartingRB().ToInt();
            // Selects the modulation entry whose value matches the instrument's reply.
            ExSpecificAnalysisControl.SelectItemByValue(UlRmcModulation, VisaLtev2x.GetModulation());
        }
    }       // ClassEnd
}           // Namespace
