/*
 * Collects ObwResultMHzV2X results under a name through the Measurement base. ResetAll calls
 * ResetAll on each stored result and skips null entries; Add simply forwards to the base Add.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    class ObwResultMHzV2XContainer : Measurement<ObwResultMHzV2X>, IFundamentalContainer
    {
        public ObwResultMHzV2XContainer(string name) : base(name) { }

        public void Add(ObwResultMHzV2X r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (ObwResultMHzV2X res in this.Results)
            {
                if (res != null)
                    res.ResetAll();
            }
        }
    }
}
