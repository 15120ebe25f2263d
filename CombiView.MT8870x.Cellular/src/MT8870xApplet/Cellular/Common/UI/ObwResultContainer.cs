/*
 * Groups ObwResult entries under one name so they can be cleared together. Add only forwards to
 * the base Measurement, and ResetAll calls ResetAll on each stored result.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    internal class ObwResultContainer : Measurement<ObwResult>, IFundamentalContainer
    {
        public ObwResultContainer(string name) : base(name)
        {
        }

        public new void Add(ObwResult r)
        {
            base.Add(r);            
        }

        public void ResetAll()
        {
            foreach (var result in base.Results)
            {
                // Null entries in Results are skipped, so an unset slot does not stop the
                // remaining results from being reset.
                if (result != null) result.ResetAll();

            }
        }
    }
}
