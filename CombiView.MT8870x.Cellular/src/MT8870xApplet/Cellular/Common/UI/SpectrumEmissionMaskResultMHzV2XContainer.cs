/*
 * Collects SEM results in MHz under a name and clears them as a group. Add forwards to the base
 * Add, and ResetAll calls ResetAll on each non-null stored result.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    /// <summary>
    /// SpectrumEmissionMask resultsを保有するクラス
    /// </summary>
    class SpectrumEmissionMaskResultMHzV2XContainer: Measurement<SpectrumEmissionMaskMHzV2XResult>, IFundamentalContainer
    {

        #region ctor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        public SpectrumEmissionMaskResultMHzV2XContainer(string name)
            : base(name)
        { }
        #endregion

        #region API

        /// <summary>
        /// The new keyword hides the base Add rather than overriding it. A call through a
        /// base-typed reference skips this method, though both paths end in base.Add.
        /// </summary>
        public new void Add(SpectrumEmissionMaskMHzV2XResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (var r in Results)
            {
                // Null slots are skipped, so a partly filled container can still be reset.
                if (r != null)
                {
                    r.ResetAll();
                }
            }
        }
        #endregion
    }
}
