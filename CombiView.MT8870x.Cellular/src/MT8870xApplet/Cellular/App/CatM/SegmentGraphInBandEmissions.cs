/*
 * Holds the Graph Type, Scale and Unit selectors of the Cat-M in-band emissions graph segment.
 * Each selector has a state flag, and InitPropertyState resets all three to true.
 */
#region Using directives

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
 	/// <summary>
	/// Segment Graph In-Band Emissions
	/// </summary>
	public class SegmentGraphInBandEmissions : BaseSegment
	{
        public SpecificAnalysisControl GraphType { get; set; }
		public SpecificAnalysisControl Scale { get; set; }
		public SpecificAnalysisControl Unit { get; set; }

		/// <summary>コンストラクタ
		/// </summary>
		public SegmentGraphInBandEmissions()
			:base("In-Band Emissions(Graph)")
		{

		}

		public bool GraphTypeState = true;
		public bool ScaleState = true;
		public bool UnitState = true;

        /// <summary>
        /// Segment変更色反映
        /// </summary>
		public override void SetPropertyStateColor()
		{
		}

        /// <summary>
        /// Segment変更色初期化
        /// </summary>
		public override void InitPropertyState()
		{
			GraphTypeState = true;
			ScaleState = true;
			UnitState = true;
		}

        /// <summary>
        /// SegmentをVisaCom(Sim or Instrument)から読み込み
        /// </summary>
		public void LoadInstrumentInfo()
		{
			// No instrument query is made here. The first Graph Type and Unit items and the Scale
			// item with value "100" are selected as fixed starting values.
			ExSpecificAnalysisControl.SelectFirstItem(this.GraphType);
            ExSpecificAnalysisControl.SelectItemByValue(this.Scale, "100");
			ExSpecificAnalysisControl.SelectFirstItem(this.Unit);
		}
	}
}
