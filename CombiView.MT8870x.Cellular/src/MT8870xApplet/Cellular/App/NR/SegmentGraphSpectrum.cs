/*
 * Defines the Spectrum(Graph) segment as a BaseSegment whose state-color, state-reset,
 * settings-load and instrument-load methods are all empty, so this segment holds no NR parameters
 * of its own.
 */
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    // Spectrum(Graph) セグメント
    public class SegmentGraphSpectrum : BaseSegment
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public SegmentGraphSpectrum()
            : base("Spectrum(Graph)")
        {
        }

        public override void SetPropertyStateColor()
        {
        }

        public override void InitPropertyState()
        {
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
        }
    }
}
