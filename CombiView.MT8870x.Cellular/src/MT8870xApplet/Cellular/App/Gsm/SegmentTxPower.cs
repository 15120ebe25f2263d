/*
 * Builds the GSM "Tx Power" segment, whose only setting is a Graph Type selector.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    public class SegmentTxPower : BaseSegment
    {
        //UI Properties
        public SpecificAnalysisControl GraphType
        {
            get;
            set;
        }

        //UI Status Properties


        //Script Properties

        //N-API Properties


        //Constructor and Destructor
        
        public SegmentTxPower()
            : base("Tx Power")
        {
            // The selector offers AVG, MIN and MAX and starts on AVG, the first item added.
            GraphType = Ar2ComboBox.Create("Graph Type");
            ExSpecificAnalysisControl.AddItems(GraphType, "AVG", "MIN", "MAX");
            ExSpecificAnalysisControl.SelectFirstItem(GraphType);
        }
    }
}
