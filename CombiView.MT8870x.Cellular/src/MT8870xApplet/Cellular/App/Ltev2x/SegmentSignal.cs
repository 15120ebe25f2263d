/*
 * Holds the "Signal" settings of the LTE-V2X panel: three selectable controls, each paired with a
 * public state flag. LoadInstrumentInfo reads each current value through the VisaLtev2x getters
 * and selects the matching item. It then hides RB allocation when the owning panel reports
 * LI_PSCCH as false. SetPropertyStateColor hands each control and its flag to the inherited
 * colouring method. InitPropertyState puts every flag back to true.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    using System.Linq.Expressions;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

    public class SegmentSignal : BaseSegment
    {
        /// <summary>
        /// Owning panel, read here only for its LI_PSCCH flag.
        /// </summary>
        private PanelLtev2x _P;
        public SegmentSignal(PanelLtev2x p) : base("Signal")
        {
            _P = p;
        }

        /// <summary>
        /// Each flag pairs with the control of the same stem in SetPropertyStateColor; they start
        /// true and InitPropertyState restores true.
        /// </summary>
        public bool RmcConfigState = true;
        public bool UlAdditionalSpectrumEmissionState = true;
        public bool RBAllocState = true;

        #region RMC Uplink Configuration
        public SpecificAnalysisControl RmcConfig { get; set; }
        #endregion

        #region UL Additional Spectrum Emission
        public SpecificAnalysisControl UlAdditionalSpectrumEmission { get; set; }
        #endregion

        #region RB Allocation
        public SpecificAnalysisControl RBAlloc { get; set; }
        #endregion

        #region Common method
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => RmcConfig, RmcConfigState);
            this.SetPropertyStateColor(() => UlAdditionalSpectrumEmission, UlAdditionalSpectrumEmissionState);
            this.SetPropertyStateColor(() => RBAlloc, RBAllocState);
        }

        public override void InitPropertyState()
        {
            RmcConfigState = true;
            UlAdditionalSpectrumEmissionState = true;
            RBAllocState = true;
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue(RmcConfig, VisaLtev2x.GetRmcConfig());
            ExSpecificAnalysisControl.SelectItemByValue(UlAdditionalSpectrumEmission, VisaLtev2x.GetadditionalSpectrumEmission());
            ExSpecificAnalysisControl.SelectItemByValue(RBAlloc, VisaLtev2x.GetRBAlloc());

            // RB allocation is still selected above even when it is then hidden, and nothing in
            // this class makes it visible again.
            if (!_P.LI_PSCCH)
            {
                ExSpecificAnalysisControl.SetVisible(RBAlloc, false);
            }
        }
        #endregion
    }
}
