/*
 * Exposes NB-IoT ARB waveform actions as button commands for the UI to bind to. Each command calls
 * a local wrapper that passes the matching base-class step to VisaMain.ExecuteModeScpi, so the
 * step runs inside that wrapper. The constructor points the three selector properties at selector
 * controls that are not declared in this class.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;

using visa32cs;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// ARBのセグメント。
    /// </summary>
    public class SegmentArbNbIot : BaseSegmentArb
    {
        /// <summary> 波形リストの更新ボタン </summary>
        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public ICommand ButtonReadWaveformList
        {
            get
            {
                // Each read of the property builds a new GeneralButtonCommand, so two reads return
                // distinct objects that wrap the same method.
                return new GeneralButtonCommand(this.RefreshWaveformList);
            }
        }
        /// <summary>波形リストのフォーム</summary>
        public SpecificAnalysisControl WaveformList { get; set; }

        /// <summary> 波形をロードする </summary>
        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand(this.LoadWaveform);
            }
        }
        /// <summary> ロード用の波形の選択フォーム</summary>
        public SpecificAnalysisControl FileSelector { get; set; }
        /// <summary>
        /// Set once in the constructor together with FileSelector; the public setter lets other
        /// code replace it later.
        /// </summary>
        public SpecificAnalysisControl PatternSelector { get; set; }

        /// <summary> パターンの選択ボタン</summary>
        [ReNaming(DisplayedText = "Set pattern")]
        public ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(this.SelectPattern);
            }
        }
        /// <summary> 波形をアンロードするボタン</summary>
        [ReNaming(DisplayedText = "Remove waveform from ARB memory")]
        public ICommand ButtonRemoveWaveform
        {
            get
            {
                return new GeneralButtonCommand(this.RemoveWaveform);
            }
        }
        /// <summary> ARBメモリ内の波形をすべて削除する </summary>
        [ReNaming(DisplayedText = "Clear ARB memory")]
        public ICommand ButtonRemoveAllWaveform
        {
            get
            {
                return new GeneralButtonCommand(this.ClearArbMemory);
            }
        }

        /// <summary> コントラクタ</summary>
        public SegmentArbNbIot()
            : base("ARB")
        {
            // NB-IoTでは波形ファイルの格納場所を変更
            WaveformList = _RemoteFileSelector;

            // The base("ARB") constructor has already run here, so these properties take whatever
            // the fields hold at this point.
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        /// <summary>
        /// Runs through ExecuteModeScpi like the other actions, so the base LoadWaveformSetting
        /// runs inside that wrapper.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            VisaMain.ExecuteModeScpi(this.LoadWaveformSetting);
        }

        /// <summary>
        /// This method hides the base LoadWaveform by name without an override keyword. Inside this
        /// class, this.LoadWaveform therefore resolves to this wrapper, so the command goes through
        /// ExecuteModeScpi.
        /// </summary>
        protected void LoadWaveform()
        {
            // base picks the base class method rather than this protected method of the same
            // name, so it does not recurse back into itself.
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        protected void SelectPattern()
        {
            // Same pattern as LoadWaveform: base.SelectPattern runs inside ExecuteModeScpi.
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }

        protected void RemoveWaveform()
        {
            // base.RemoveWaveform runs inside ExecuteModeScpi, like the other button actions.
            VisaMain.ExecuteModeScpi(base.RemoveWaveform);
        }

        protected void ClearArbMemory()
        {
            // base.ClearArbMemory runs inside ExecuteModeScpi, like the other button actions.
            VisaMain.ExecuteModeScpi(base.ClearArbMemory);
        }
    }
}
