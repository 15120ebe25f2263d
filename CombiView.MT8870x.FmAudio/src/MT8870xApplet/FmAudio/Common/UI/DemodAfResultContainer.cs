/*
 * Typed measurement holding DemodAfResult entries; ResetAll resets every stored result.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class DemodAfResultContainer : Measurement<DemodAfResult>, IFundamentalContainer
    {
        public DemodAfResultContainer(string name)
            : base(name)
        {
        }

        public void Add(DemodAfResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (DemodAfResult r in Results)
            {
                // Null entries in Results are skipped instead of throwing.
                if (r != null)
                    r.ResetAll();
            }
        }
    }
}
