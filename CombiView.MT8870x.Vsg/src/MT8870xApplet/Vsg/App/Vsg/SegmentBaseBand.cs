/*
 * Baseband segment with one Spectrum Reverse combo that offers Normal and Invert and starts at
 * Normal. LoadInstrumentInfo selects the entry whose display text matches the instrument's reply.
 * SpectrumReverseState decides how SetPropertyStateColor colours the control, and
 * InitPropertyState resets it to true.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class SegmentBaseBand : BaseSegment
    {
        #region Members

        public Boolean SpectrumReverseState = true;

        #endregion
        #region Constractor
        public SegmentBaseBand()
            : base("Baseband")
        {
            SpectrumReverse = Ar2ComboBox.Create(
                            "Spectrum Reverse");

            SpectrumReverse.AddItems(
                "Normal",
                "Invert"
                );

            SpectrumReverse.SelectFirstItem();
        }
        #endregion
        #region Properties

        public SpecificAnalysisControl SpectrumReverse { get; set; }

        #endregion
        #region Method
        public void LoadInstrumentInfo()
        {
            // The reply from VisaVsg.GetSpectrumReverse is matched by display text, so it has to
            // equal "Normal" or "Invert" to pick an item.
            SpectrumReverse.SelectItemByDisplayText(VisaVsg.GetSpectrumReverse());
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => SpectrumReverse, SpectrumReverseState);
        }

        public override void InitPropertyState()
        {
            SpectrumReverseState = true;
        }

        #endregion
    }
}
