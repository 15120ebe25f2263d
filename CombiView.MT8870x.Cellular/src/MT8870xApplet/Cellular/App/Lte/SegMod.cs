/*
 * Builds a "Modulation Analysis" segment that holds two combo-box settings: graph type (AVG or
 * MAX) and in-band emissions unit (dB or dBc). Each combo box has its first item selected as soon
 * as it is created, so the segment starts with a defined choice.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public class SegMod : BaseSegment
    {
        #region プロパティ

        public SpecificAnalysisControl GraphType { get; set; }
        public SpecificAnalysisControl Unit { get; set; }

        #endregion

        #region コンストラクタ

        public SegMod()
            : base( "Modulation Analysis" )
        {
            GraphType = Ar2ComboBox.Create( "Graph Type", new string[] { "AVG", "MAX" }, null );
            ExSpecificAnalysisControl.SelectFirstItem( GraphType );

            Unit = Ar2ComboBox.Create("In-Band Emissions Unit", new string[] { "dB", "dBc" }, null );
            ExSpecificAnalysisControl.SelectFirstItem( Unit );
        }

        #endregion

        #region ユーザーインターフェース

        /// <summary>
        /// The body is empty, so calling this changes neither selection.
        /// </summary>
        public void LoadSettings()
        {
        }
        
        #endregion

    }
}
