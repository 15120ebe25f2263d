/*
 * Backs the UL RMC segment of PanelCatM. It holds the narrowband index, the RB count, the starting
 * RB and a modulation selector, and each one has a state flag that SetPropertyStateColor passes to
 * the base class. LoadInstrumentInfo fills the values from VisaCatM queries. Changing the RB count
 * also drives the panel: depending on its FlgRendo, InstRendo and isBandwidthChanged flags, the
 * setter rereads the starting RB, writes the new count first, or resets the starting RB to 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentUlRmc : BaseSegment
    {
        /// <summary>
        /// Panel whose flags steer the NoOfRB setter and whose SegUlRmc receives the recomputed
        /// starting RB.
        /// </summary>
        private PanelCatM _P;
        public SegmentUlRmc(PanelCatM p):base("UL RMC")
        {
            _P = p;
        }
        private int _NarrowbandIndex;
        [ReNaming(DisplayedText = "Narrowband Index")]
        public int NarrowbandIndex
        {
            get { return _NarrowbandIndex; }
            set
            {
                if (this._NarrowbandIndex != value)
                {
                    this._NarrowbandIndex = value;
                    this.OnPropertyChanged(() => this.NarrowbandIndex);
                }
            }
        }
        public bool NarrowbandIndexState = true;

        private int _NoOfRB;
        [ReNaming(DisplayedText = "Number of RB")]
        public int NoOfRB
        {
            get { return _NoOfRB; }
            set
            {
                if (this._NoOfRB != value)
                {
                    this._NoOfRB = value;

                    // Nothing further happens until the panel's FlgRendo is set. The new value is
                    // kept and shown, but isBandwidthChanged is not cleared.
                    if (!_P.FlgRendo)
                    {
                        this.OnPropertyChanged(() => this.NoOfRB);
                        return;
                    }

                    // With InstRendo set, the starting RB comes from the instrument. After a
                    // bandwidth change it is only reread; otherwise SetNoOfRB sends the count
                    // first, and isNoOfRBChanged stays true during that call and the reread.
                    if(_P.InstRendo)
                    {
                        if (_P.isBandwidthChanged)
                        {            
                            _P.SegUlRmc.StartingRB = VisaCatM.GetStartingRB().ToInt();
                        }
                        else
                        {
                            _P.isNoOfRBChanged = true;
                            VisaCatM.SetNoOfRB(_P);
                            _P.SegUlRmc.StartingRB = VisaCatM.GetStartingRB().ToInt();
                            _P.isNoOfRBChanged = false;
                        }

                        this.OnPropertyChanged(() => this.NoOfRB);
                    }
                    else
                    {
                        // Without InstRendo no instrument call is made and the starting RB becomes
                        // 0 in both branches; they differ only in raising isNoOfRBChanged around
                        // the reset.
                        if (_P.isBandwidthChanged)
                        {
                            _P.SegUlRmc.StartingRB = 0;
                        }
                        else
                        {
                            _P.isNoOfRBChanged = true;
                            _P.SegUlRmc.StartingRB = 0;
                            _P.isNoOfRBChanged = false;
                        }

                        this.OnPropertyChanged(() => this.NoOfRB);
                    }
                    
                }
                // Runs even when the new value equals the old one, so assigning the same RB count
                // still clears isBandwidthChanged; only the early FlgRendo return skips it.
                if (_P.isBandwidthChanged)
                    _P.isBandwidthChanged = false;

            }
        }
        public bool NoOfRBState = true;

        private int _StartingRB;
        [ReNaming(DisplayedText = "Starting RB")]
        public int StartingRB
        {
            get { return _StartingRB; }
            set
            {
                if (this._StartingRB != value)
                {
                    this._StartingRB = value;
                    this.OnPropertyChanged(() => this.StartingRB);
                }
            }
        }
        public bool StartingRBState = true;

        public UI.SpecificAnalysisControl UlRmcModulation { get; set; }
        public bool ModulationState = true;


        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.NarrowbandIndex, this.NarrowbandIndexState);
            this.SetPropertyStateColor(() => this.NoOfRB, this.NoOfRBState);
            this.SetPropertyStateColor(() => this.StartingRB, this.StartingRBState);
            this.SetPropertyStateColor(() => this.UlRmcModulation, this.ModulationState);

        }
        /// <summary>
        /// Marks every field as valid again; nothing in this class sets a state flag to false.
        /// </summary>
        public override void InitPropertyState()
        {
            NarrowbandIndexState = true;
            NoOfRBState = true;
            StartingRBState = true;
            ModulationState = true;

        }
        public void LoadSettings()
        {
        }
        /// <summary>
        /// NoOfRB is set before StartingRB because its setter may write the count and rewrite
        /// StartingRB; the last assignment then leaves StartingRB at the instrument's reported
        /// value.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            //Narrowband Index
            NarrowbandIndex = VisaCatM.GetNarrowbandIndex().ToInt();
            //No. of RB
           NoOfRB = VisaCatM.GetNoOfRB().ToInt();
            //Starting RB
            StartingRB = VisaCatM.GetStartingRB().ToInt();

            ExSpecificAnalysisControl.SelectItemByValue(UlRmcModulation, VisaCatM.GetModulation());
        }
    }

}
