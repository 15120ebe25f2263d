#region Using directives
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
	/// <summary>
	/// Segment Graph IQ Constellation
	/// </summary>
	public class SegmentGraphIQConstellation : BaseSegment
	{

        /// <summary>
        /// Symbol Position
        /// </summary>
        public SpecificAnalysisControl SymbolPos { get; set; }

		/// <summary>コンストラクタ
		/// </summary>
		public SegmentGraphIQConstellation()
			:base("IQ Constellation(Graph)")
		{

		}

		/// <summary>
		/// Not used by SetPropertyStateColor, which is empty, so this flag never changes any
		/// colour.
		/// </summary>
		public bool SymbolPosState = true;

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
			SymbolPosState = true;
		}

        /// <summary>
        /// SegmentをVisaCom(Sim or Instrument)から読み込み
        /// </summary>
		public void LoadInstrumentInfo()
		{
            // ComboBoxの初めの項目を選択状態にします。
            ExSpecificAnalysisControl.SelectFirstItem(this.SymbolPos);
		}
	}
}
