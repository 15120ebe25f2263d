/*
 * Groups ObwResultMHz rows under one name, and lets them all be cleared to NaN together.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    internal class ObwResultMHzContainer : Measurement<ObwResultMHz>, IFundamentalContainer
    {
        public ObwResultMHzContainer(string name) : base(name) { }

        public void Add(ObwResultMHz r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            // Null entries in Results are skipped, and every other row is reset to NaN.
            foreach (ObwResultMHz r in Results)
            {
                if (r != null)
                {
                    r.ResetAll();
                }
            }
        }
    }
}
