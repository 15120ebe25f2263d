using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    /// <summary>
    /// Contained measurement result.
    /// </summary>
    internal class MeasurementResultStatusContainer : Measurement<MeasurementResultStatus>, IFundamentalContainer
    {
        /// <summary>
        /// Initializes a new instance of the MeasurementResultStatusContainer class
        /// </summary>
        /// <param name="name">Container's unique name</param>
        public MeasurementResultStatusContainer(string name)
            : base(name)
        {

        }

        /// <summary>
        /// 結果の追加
        /// </summary>
        /// <param name="r"></param>
        public void Add(MeasurementResultStatus r)
        {
            base.Add(r);
        }

        /// <summary>
        /// 計測失敗時の結果クリア
        /// </summary>
        public void ResetAll()
        {
            // Null entries are skipped so the reset after a failed measurement does not throw.
            foreach (MeasurementResultStatus r in this.Results)
            {
                if (r == null)
                {
                    continue;
                }
                r.ResetAll();
            }
        }
    }
}
