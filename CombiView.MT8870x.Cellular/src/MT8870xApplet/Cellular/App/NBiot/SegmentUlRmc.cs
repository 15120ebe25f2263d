/*
 * Holds the NB-IoT "UL RMC" settings. Four of them are selectable controls and two are integer
 * properties that raise change notifications; each setting has a state flag.
 * AddPropertyChangedHandler must run after SubcarrierSpacing and NoOfSubcarrier are assigned. Once
 * it has run, changes to those two controls are forwarded by property name to the owning
 * PanelNBiot. LoadInstrumentInfo pulls every value from the VisaNBiot getters, selecting list
 * items or parsing integers. SetPropertyStateColor and InitPropertyState use the flags the same
 * way as the other segments.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

    public class SegmentUlRmc : BaseSegment
    {
        private PanelNBiot _P;
        public SegmentUlRmc(PanelNBiot p) : base("UL RMC")
        {
            _P = p;
        }

        /// <summary>
        /// State flags consumed by SetPropertyStateColor; ModulationState belongs to the
        /// UlRmcModulation control.
        /// </summary>
        public bool SubcarrierSpacingState = true;
        public bool NoOfSubcarrierState = true;
        public bool StartingSubcarrierState = true;
        public bool NoOfResourceUnitsState = true;
        public bool ModulationState = true;
        public bool CyclicShiftIndexState = true;


        #region Property
        /// <summary>
        /// One handler is attached to the segment's own PropertyChanged and to both combo boxes. A
        /// second call adds duplicate subscriptions, so the handler then runs twice per change. If
        /// either control is unassigned the subscription throws NullReferenceException. If it is
        /// not an Ar2ComboBox, the cast throws InvalidCastException.
        /// </summary>
        public void AddPropertyChangedHandler()
        {
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.PanelVisaNbIot_PropertyChanged);
            ((global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.Ar2ComboBox)SubcarrierSpacing).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.PanelVisaNbIot_PropertyChanged);
            ((global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.Ar2ComboBox)NoOfSubcarrier).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.PanelVisaNbIot_PropertyChanged);
        }
        /// <summary>
        /// Dispatch keys on the displayed names "Subcarrier Spacing" and "No. of Subcarrier". Every
        /// other property name, including notifications from this segment's own integer properties,
        /// is ignored.
        /// </summary>
        private void PanelVisaNbIot_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string property = e.PropertyName;
            if (property == "Subcarrier Spacing")
            {
                // The panel receives the selected item's name, not its value.
                _P.SetSubCarSpacing(ExSpecificAnalysisControl.SelectedName(SubcarrierSpacing));
            }
            else if (property == "No. of Subcarrier")
            {
                // The selected name is parsed as an integer, so a name of "12" reaches the panel
                // as 12.
                _P.SetNoOfSubcar(ExString.ToInt(ExSpecificAnalysisControl.SelectedName(NoOfSubcarrier)));
            }
        }
        #endregion

        #region Subcarrier Spacing
        public SpecificAnalysisControl SubcarrierSpacing { get; set; }
        #endregion


        #region No. of Subcarrier
        public SpecificAnalysisControl NoOfSubcarrier { get; set; }
        #endregion


        #region Starting Subcarrier
        private int _StartingSubcarrier;
        [ReNaming(DisplayedText = "Starting Subcarrier")]
        public int StartingSubcarrier
        {
            get
            {
                return this._StartingSubcarrier;
            }
            set
            {
                // Notification is raised only on a real change. Reloading an unchanged value from
                // the instrument therefore stays silent.
                if (this._StartingSubcarrier != value)
                {
                    this._StartingSubcarrier = value;
                    this.OnPropertyChanged(() => this.StartingSubcarrier);
                }
            }
        }
        #endregion


        #region No. of Resource Units
        public SpecificAnalysisControl NoOfResourceUnits { get; set; }
        #endregion


        #region Modulation
        public SpecificAnalysisControl UlRmcModulation { get; set; }
        #endregion


        #region Cyclic Shift Index
        private int _CyclicShiftIndex;
        [ReNaming(DisplayedText = "Cyclic Shift Index")]
        public int CyclicShiftIndex
        {
            get
            {
                return this._CyclicShiftIndex;
            }
            set
            {
                if (this._CyclicShiftIndex != value)
                {
                    this._CyclicShiftIndex = value;
                    // Same rule as StartingSubcarrier: no notification when the assigned value
                    // equals the stored one.
                    this.OnPropertyChanged(() => this.CyclicShiftIndex);
                }
            }
        }
        #endregion

        
        #region Common method
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => SubcarrierSpacing, SubcarrierSpacingState);
            this.SetPropertyStateColor(() => NoOfSubcarrier, NoOfSubcarrierState);
            this.SetPropertyStateColor(() => StartingSubcarrier, StartingSubcarrierState);
            this.SetPropertyStateColor(() => NoOfResourceUnits, NoOfResourceUnitsState);
            this.SetPropertyStateColor(() => UlRmcModulation, ModulationState);
            this.SetPropertyStateColor(() => CyclicShiftIndex, CyclicShiftIndexState);
        }

        public override void InitPropertyState()
        {
            SubcarrierSpacingState = true;
            NoOfSubcarrierState = true;
            StartingSubcarrierState = true;
            NoOfResourceUnitsState = true;
            ModulationState = true;
            CyclicShiftIndexState = true;
        }

        public void LoadSettings()
        {
        }
        
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue(SubcarrierSpacing, VisaNBiot.GetSubcarrierSpacing());
            ExSpecificAnalysisControl.SelectItemByValue(NoOfSubcarrier, VisaNBiot.GetNoOfSubcarrier());
            // The instrument returns text, and ExString.ToInt converts it before the setter
            // compares it with the stored value.
            StartingSubcarrier = ExString.ToInt(VisaNBiot.GetStartingSubcarrier());
            ExSpecificAnalysisControl.SelectItemByValue(NoOfResourceUnits, VisaNBiot.GetNoOfResourceUnits());
            ExSpecificAnalysisControl.SelectItemByValue(UlRmcModulation, VisaNBiot.GetModulation());
            CyclicShiftIndex = ExString.ToInt(VisaNBiot.GetCyclicShiftIndex());
        }
        #endregion
    }
}
