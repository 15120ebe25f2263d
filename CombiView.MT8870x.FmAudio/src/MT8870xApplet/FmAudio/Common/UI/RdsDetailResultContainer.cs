/*
 * Typed measurement holding RdsDetailResult entries; ResetAll resets every stored result.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class RdsDetailResultContainer : Measurement<RdsDetailResult>, IFundamentalContainer
    {
        public RdsDetailResultContainer(string name)
            : base(name)
        {
        }

        public void Add(RdsDetailResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (RdsDetailResult r in Results)
            {
                // Null entries in Results are skipped instead of throwing.
                if (r != null)
                    r.ResetAll();
            }
        }
    }
}
