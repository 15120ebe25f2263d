/*
 * A panel segment titled "Modulation Analysis" that holds three list controls and five state
 * flags. InitPropertyState sets every flag back to true, and LoadInstrumentInfo moves each control
 * to its first entry. NBiotSettings saves and restores the controls' selected names.
 */
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentModulationAnalysis : BaseSegment
    {
        public bool GraphTypeState = true;
        public bool SymbolPosState = true;
        public bool EvmScaleState = true;
        public bool IbeScaleState = true;
        public bool IbeUnitState = true;

        public SegmentModulationAnalysis() : base("Modulation Analysis")
        { }

        public SpecificAnalysisControl GraphType { get; set; }
        public SpecificAnalysisControl SymbolPos { get; set; }
        public SpecificAnalysisControl IbeUnit { get; set; }


        public override void SetPropertyStateColor()
        {
        }

        public override void InitPropertyState()
        {
            GraphTypeState = true;
            SymbolPosState = true;
            EvmScaleState = true;
            IbeScaleState = true;
            IbeUnitState = true;
        }

        /// <summary>
        /// Sets the default selections; NBiotSettings.Load later selects stored values in these
        /// same three controls.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem( GraphType);
            ExSpecificAnalysisControl.SelectFirstItem( SymbolPos);
            ExSpecificAnalysisControl.SelectFirstItem( IbeUnit);
        }
    }
}
